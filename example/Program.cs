// The host's part (Unity's, played here on the engine stand-in): builds the scenes of the build
// order in code as Unity loads them, plays one short session through them with scripted input,
// and prints the texts each screen draws, the input given and which scene loads next.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Program
{
	private static string[] s_scene_names = { "loading screen", "main menu", "mission completed", "game over", "level loading screen", "level", "game finished" };
	private static HashSet<string> s_seen = new HashSet<string>();

	public static void Main()
	{
		Engine.scenes.Add( LoadingScreen );
		Engine.scenes.Add( MainMenu );
		Engine.scenes.Add( MissionCompleted );
		Engine.scenes.Add( GameOver );
		Engine.scenes.Add( LoadingScreen );
		Engine.scenes.Add( Level );
		Engine.scenes.Add( GameFinished );

		Engine.LoadScene( 0 );
		Header();
		Run( 10 );

		// The menu itself is not part of this code: the host starts the level as it would.
		Console.WriteLine( "  > host: Application.LoadLevel(4), as the menu would" );
		Application.LoadLevel( 4 );
		Step();
		Run( 10 );

		Run( 30 );
		Tap( "plane 2", PlatformUtils.GuiRect( 160, 20, 160, 160 ) );
		Console.WriteLine( "  (camera at z " + camera_movement.s_camera_transform.position.z.ToString( "0.0" ) + ")" );
		Tap( "below the planes (start)", PlatformUtils.GuiRect( 0, 186, 320, 294 ) );
		Run( 30 );
		Run( 150, "fly 3 s" );
		Console.WriteLine( "  (checkpoint saved: scene " + PlayerPrefs.GetInt( "checkpoint_level" ) + ", distance " + PlayerPrefs.GetFloat( "checkpoint_distance" ).ToString( "0.0" ) + ")" );
		Tap( "flame button", PlatformUtils.GuiRect( 5, 5, 50, 50 ) );
		Key( KeyCode.Escape );
		Run( 30 );
		Tap( "Settings", PlatformUtils.GuiRect( 50, 240, 220, 50 ) );
		Tap( "Back", PlatformUtils.GuiRect( 40, 425, 240, 50 ) );
		Tap( "Resume", PlatformUtils.GuiRect( 50, 130, 220, 50 ) );
		Run( 30 );

		// The crash is not part of this code: the host loads the game-over screen as it would.
		Console.WriteLine( "  > host: the plane crashes, Application.LoadLevel(3)" );
		Application.LoadLevel( 3 );
		Step();
		Tap( "Retry", PlatformUtils.GuiRect( 50, 350, 220, 50 ) );
		Run( 30 );
		Console.WriteLine( "  (camera at z " + camera_movement.s_camera_transform.position.z.ToString( "0.0" ) + ")" );
		Tap( "below the planes (start)", PlatformUtils.GuiRect( 0, 186, 320, 294 ) );
		Run( 30 );
		Run( 300, "fly to the level end" );

		Tap( "Continue", PlatformUtils.GuiRect( 40, 420, 240, 50 ) );
		Tap( "Return to Main Menu", PlatformUtils.GuiRect( 165, 406, 150, 81 ) );
	}

	// ---- the host's input and printing ----

	/// <summary>
	/// One frame; prints the texts drawn that this visit of the scene has not shown yet, and the
	/// scene that loads.
	/// </summary>
	private static void Step()
	{
		int level = Application.loadedLevel;
		Engine.Frame();
		foreach ( string line in GUI.s_drawn )
		{
			string kind = line.Substring( 0, line.IndexOf( ' ' ) );
			string text = line.Substring( line.IndexOf( ") " ) + 2 );
			if ( kind != "texture" && kind != "slider" && text.Trim().Length != 0 && s_seen.Add( kind + " " + text ) )
				Console.WriteLine( "  " + kind + " \"" + text + "\"" );
		}
		if ( Application.loadedLevel != level )
		{
			Console.WriteLine( "  -> loads scene " + Application.loadedLevel );
			Header();
		}
	}

	private static void Header()
	{
		s_seen.Clear();
		Console.WriteLine( "scene " + Application.loadedLevel + ": " + s_scene_names[ Application.loadedLevel ] );
	}

	/// <summary>
	/// Up to _frames frames, fewer when the scene changes.
	/// </summary>
	private static void Run( int _frames, string _what = null )
	{
		if ( _what != null )
			Console.WriteLine( "  > " + _what + " (" + _frames + " frames at most)" );
		int level = Application.loadedLevel;
		for ( int i = 0; i < _frames && Application.loadedLevel == level; ++i )
			Step();
	}

	/// <summary>
	/// A press at the rect's centre, the release next frame, and one more frame for what follows.
	/// </summary>
	private static void Tap( string _what, Rect _rc )
	{
		float x = _rc.x + _rc.width / 2;
		float y = _rc.y + _rc.height / 2;
		Engine.SetMouse( x, y, true );
		Step();
		Console.WriteLine( "  > tap " + _what + " (" + x + ", " + y + ")" );
		Engine.SetMouse( x, y, false );
		Step();
		Step();
	}

	private static void Key( KeyCode _key )
	{
		Console.WriteLine( "  > key " + _key );
		Engine.PressKey( _key );
		Step();
	}

	// ---- the scenes, as Unity loads them ----

	/// <summary>
	/// An object as a scene holds it: inactive while its inspector fields are set.
	/// </summary>
	private static GameObject Inactive( string _name )
	{
		GameObject go = new GameObject( _name );
		go.active = false;
		return go;
	}

	private static T Add<T>( string _name, Action<T> _set ) where T : Component
	{
		GameObject go = Inactive( _name );
		T comp = go.AddComponent<T>();
		_set( comp );
		go.active = true;
		return comp;
	}

	private static Texture[] Textures( params string[] _names )
	{
		return Array.ConvertAll( _names, name => (Texture)new Texture2D( name ) );
	}

	private static void LoadingScreen()
	{
		Add<gui_loading_screen>( "Loading", s => s.loading_texture = new Texture2D( "loading" ) );
	}

	private static void MainMenu()
	{
		Add<gui_main_menu>( "Main Menu", m => { } );
	}

	private static void MissionCompleted()
	{
		Add<gui_victory_level>( "Victory Level", v => { v.gui_victory_texture = new Texture2D( "victory" ); v.enemy_textures = new Texture[ 0 ]; } );
	}

	private static void GameOver()
	{
		Add<gui_game_over_level>( "Game Over", g => g.gui_game_over_texture = new Texture2D( "game_over" ) );
	}

	private static void GameFinished()
	{
		Add<gui_victory_finished_game_level>( "Game Finished", f => f.screen_textures = Textures( "end_1", "end_2", "end_3" ) );
	}

	private static void Level()
	{
		new GameObject( "Music" ).AddComponent<AudioSource>();

		Transform cp = Add<checkpoint>( "Checkpoint", c => c.transform.position = new Vector3( 0, 0, 50 ) ).transform;
		Transform cp_end = Add<checkpoint>( "Level End", c => { c.level_end = true; c.transform.position = new Vector3( 0, 0, 120 ); } ).transform;

		GameObject cam = Inactive( "Main Camera" );
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		camera_movement movement = cam.AddComponent<camera_movement>();
		movement.camera_normal = new CameraInfo { position = new Vector3( 0, 30, 0 ), field_of_view = 60 };
		movement.camera_widescreen = new CameraInfo { position = new Vector3( 0, 40, 0 ), field_of_view = 45 };
		movement.speed = 20;
		movement.trigger_list = new Transform[] { cp, cp_end };
		cam.AddComponent<SplineControllerEx>();
		cam.active = true;

		GameObject pause = Inactive( "Pause Menu" );
		gui_settings settings = pause.AddComponent<gui_settings>();
		settings.white_texture = new Texture2D( "white" );
		settings.plane_front = new Texture2D( "plane_front" );
		settings.button_sound = pause.AddComponent<AudioSource>();
		settings.buttons_layout_list = Textures( "layout_top", "layout_3_left", "layout_3_right", "layout_4", "layout_4_invs" );
		settings.in_game = true;
		pause.AddComponent<gui_pause_menu>();
		pause.active = true;

		GameObject player = Inactive( "Player" );
		player.transform.position = new Vector3( 0, 0, 20 );
		player_controller pc = player.AddComponent<player_controller>();
		pc.plane_models_list = new PlaneModelInfo[ 3 ];
		for ( int i = 0; i < 3; ++i )
			pc.plane_models_list[ i ] = new PlaneModelInfo { model = new GameObject( "Plane " + i ), selection_texture = new Texture2D( "plane_" + i ) };

		PlayerSpecialWeaponFlamethrower flame = Weapon<PlayerSpecialWeaponFlamethrower>( player, 1, 1, "flame" );
		flame.flame_particle_emitters = new ParticleEmitter[] { new GameObject( "Flame" ).AddComponent<ParticleEmitter>() };
		PlayerSpecialWeaponRockets rockets = Weapon<PlayerSpecialWeaponRockets>( player, 2, 3, "rockets" );
		rockets.special_weapon_rockets = Inactive( "Rockets" ).AddComponent<weapons>();
		rockets.special_weapon_rockets.rockets = new GameObject[] { Inactive( "Rocket 1" ), Inactive( "Rocket 2" ) };
		PlayerSpecialWeaponSphere sphere = Weapon<PlayerSpecialWeaponSphere>( player, 4, 1, "sphere" );
		sphere.special_weapon_gos = new GameObject[] { new GameObject( "Sphere" ) };
		PlayerSpecialWeaponTrail trail = Weapon<PlayerSpecialWeaponTrail>( player, 8, 0, "trail" );
		trail.special_weapon_gos = new GameObject[] { new GameObject( "Trail" ) };

		pc.special_weapons = new PlayerSpecialWeapon[] { flame, rockets, sphere, trail };
		pc.side_planes = new GameObject[ 0 ];
		pc.pause_menu = pause;
		player.active = true;

		Add<gui_victory>( "Victory", v => { } );
	}

	/// <summary>
	/// A special weapon on the player: its flag bit, its upgrade (0: the player lacks it) and its
	/// button icons.
	/// </summary>
	private static T Weapon<T>( GameObject _player, int _flag, int _upgrade, string _name ) where T : PlayerSpecialWeapon
	{
		T weapon = _player.AddComponent<T>();
		weapon.m_weapon_flag = _flag;
		weapon.upgrade = _upgrade;
		weapon.button_texture_off = new Texture2D( _name + "_off" );
		weapon.button_texture_on = new Texture2D( _name + "_on" );
		return weapon;
	}
}
