/*
 * Draws a full-screen plane-selection overlay when a level first loads, and the in-game pause menu
 * after that. Both are driven by one integer state in OnGUI, timed with real time so they keep
 * running while the world is paused. On the overlay, state 2 waits for a plane choice and a tap,
 * then state 3 fades it out and resumes the world. For the pause menu, OnShowPauseMenu resets the
 * state to 0 and OnGUI fades the menu in, pauses the world and settles at 2. Resume moves it to 3
 * for the fade-out, and state 5 unpauses and parks at 6. m_menu_type picks the panel drawn.
 */
using UnityEngine;

[System.Serializable]
public class gui_pause_menu : MonoBehaviour
{
	public GUISkin mySkin;
	private gui_settings m_gui_settings;
	/// <summary>
	/// Upper bound of the debug camera-position slider in the pause menu.
	/// </summary>
	public int level_length = 6500;
    public AudioSource pause_sound;
	private float m_debug_pos;
	/// <summary>
	/// Phase counter shared by the overlay and the pause menu; 6 means nothing is drawn and the
	/// world runs.
	/// </summary>
	private int m_state;
	/// <summary>
	/// Real time at which the current fade or wait began; reset at each state change.
	/// </summary>
	private float m_fade_in_start_time;
	/// <summary>
	/// True while the plane-selection overlay is shown instead of the pause menu.
	/// </summary>
	private bool m_level_loaded_screen;
	private bool m_load_main_menu;
	private GUIMy m_gui_my;
	private GUIMy m_gui_exit;
	private ePauseMenuType m_menu_type = ePauseMenuType.PAUSE_MENU_MAIN;
			
	public void Awake ()
	{
		// Two separate GUIMy instances keep keyboard focus for the pause menu apart from focus for
		// the exit dialog's horizontal Yes/No row.
		m_gui_my = gameObject.AddComponent ( typeof( GUIMy ) ) as GUIMy;
		m_gui_exit = gameObject.AddComponent ( typeof( GUIMy ) ) as GUIMy;
		m_gui_exit.SetHorizontal ( true );
		m_menu_type = ePauseMenuType.PAUSE_MENU_MAIN;
		m_gui_settings = GetComponent ( typeof( gui_settings ) ) as gui_settings;
        // Lets the pause sound play at its own volume regardless of AudioListener.volume.
        if (pause_sound)
        pause_sound.ignoreListenerVolume = true;
	}

	public void Start ()
	{
		// The overlay only appears when the main menu has run or the debug flag forces it;
		// otherwise music starts and this object is deactivated, so OnGUI does not run.
		if ( gui_main_menu.s_initialized || globals.s_debug_show_plane_select_always )
			m_level_loaded_screen = true;
		else
		{
            if(gui_settings.GetMusic())
            gui_settings.GetMusic().Play();
			
			gameObject.active = false;
		}
	}
	
	public void OnGUI ()
	{
		useGUILayout = false;
		GUI.skin = mySkin;
		float t = 0.0f;
		if ( m_level_loaded_screen )
		{
			if ( m_state == 0 )
			{
				// Records the start time once so the 0.3 s input guard below counts from the
				// overlay's first frame.
				m_fade_in_start_time = Time.realtimeSinceStartup;
				m_state = 2;
			}
			
			if ( m_state == 2 )
			{
				// Counts half-second ticks; the even/odd test further down blinks "Tap to start"
				// on for 0.5 s and off for 0.5 s.
				int time_sec = ( int ) ( Time.realtimeSinceStartup * 2.0f );
				GUI.color = new Color ( 0.0f, 0.0f, 0.0f, 0.75f );
				GUI.DrawTexture ( PlatformUtils.GuiRectFull(), m_gui_settings.white_texture );
				if ( camera_movement.s_instance.hint_texture && !globals.s_sony_xperia )
				{
					GUI.color = new Color ( 1.0f, 1.0f, 1.0f, 1.0f );
					GUI.DrawTexture ( PlatformUtils.GuiRectNS ( 0, 180, 320, 266 ), camera_movement.s_instance.hint_texture );
				}
				GUI.color = new Color ( 1.0f, 1.0f, 1.0f, 1.0f );
				GUI.Box ( PlatformUtils.GuiRect ( 0, 0, 320, 186 ), string.Empty, new GUIStyle ( "box_2_empty" ) );
				GUI.color = new Color ( 0.0f, 0.0f, 0.0f, 0.75f );
				GUI.DrawTexture ( PlatformUtils.GuiRect ( 3, 3, 314, 180 ), m_gui_settings.white_texture );
				GUI.color = new Color ( 1.0f, 1.0f, 1.0f, 1.0f );
				
				GUIMy.Label ( PlatformUtils.GuiRect ( 0, 0, 320, 20 ), "Select plane", new GUIStyle ( "text_small" ) );
				
				int prev_ix = player_controller.s_plane_model_ix;
				// Zero alpha makes the two buttons invisible click areas over the plane pictures;
				// only indices 0 and 2 can be picked here.
				GUI.color = new Color ( 1.0f, 1.0f, 1.0f, 0.0f );
				if ( GUI.Button ( PlatformUtils.GuiRect ( 0, 20, 160, 160 ), string.Empty ) || m_gui_my.GetKeyDown ( KeyCode.LeftArrow ) )
					player_controller.s_plane_model_ix = 0;
				else if ( GUI.Button ( PlatformUtils.GuiRect ( 160, 20, 160, 160 ), string.Empty ) || m_gui_my.GetKeyDown ( KeyCode.RightArrow ) )
					player_controller.s_plane_model_ix = 2;
				// The plane model is rebuilt only when the index actually changed.
				if ( prev_ix != player_controller.s_plane_model_ix )
					player_controller.s_instance.UpdatePlaneModel ();
				GUI.color = new Color ( 1.0f, 1.0f, 1.0f, 1.0f );
				if ( player_controller.s_plane_model_ix == 0 )
					GUI.Box ( PlatformUtils.GuiRect ( 3, 23, 154, 154 ), string.Empty, new GUIStyle ( "box_2_empty" ) );
				else if ( player_controller.s_plane_model_ix == 2 )
					GUI.Box ( PlatformUtils.GuiRect ( 163, 23, 154, 154 ), string.Empty, new GUIStyle ( "box_2_empty" ) );
				
				GUI.DrawTexture ( PlatformUtils.GuiRect ( 5, 25, 150, 150 ), player_controller.s_instance.plane_models_list[0].selection_texture );
				GUI.DrawTexture ( PlatformUtils.GuiRect ( 165, 25, 150, 150 ), player_controller.s_instance.plane_models_list[2].selection_texture );
				
				if ( time_sec % 2 == 0 )
				{
					GUI.color = new Color ( 1.0f, 1.0f, 1.0f, 1.0f );
					// The label sits lower when a hint texture is drawn, so it lands below the
					// hint area.
					GUIMy.Label ( PlatformUtils.GuiRect ( 50, 
														  !camera_movement.s_instance.hint_texture ? 350 : 445,
				                  					  220,
				                  					  35 ), "Tap to start" );
				}
			
				// Input is ignored for the first 0.3 s after the overlay appears.
				if ( Time.realtimeSinceStartup > ( m_fade_in_start_time + 0.3f ) )
				{
					// A click starts the level only outside the 320x186 selection panel, so
					// choosing a plane does not also start. The y value is flipped because
					// Input.mousePosition counts from the bottom of the screen while GUI rects
					// count from the top.
					if ( ( Input.GetMouseButtonDown ( 0 ) && 
						 !PlatformUtils.GuiRect( 0, 0, 320, 186 ).Contains ( new Vector2 ( Input.mousePosition.x, PlatformUtils.GetScreenHeight () - Input.mousePosition.y ) ) ) ||
						 Input.GetKeyDown ( KeyCode.Escape ) ||
						 Input.GetKeyDown ( KeyCode.Menu ) ||
						 Input.GetKeyDown ( KeyCode.Pause ) ||
						 Input.GetKeyDown ( KeyCode.Return ) || 
						 Input.GetKeyDown ( KeyCode.LeftShift ) || 
						 Input.GetKeyDown ( KeyCode.RightShift ) || 
						 Input.GetKeyDown ( "joystick button 0" ) || 
						 Input.GetKeyDown ( "joystick button 3" ) )
					{
						m_fade_in_start_time = Time.realtimeSinceStartup;
						m_state = 3;
					}
				}
			}
			
			if ( m_state == 3 )
			{
				// The fade lasts 0.5 s: for example, 0.25 s in, t is 0.5 and the overlay alpha is
				// 0.375.
				t = 2.0f * ( Time.realtimeSinceStartup - m_fade_in_start_time );
				if ( t < 1.0f )
				{
					GUI.color = new Color ( 0.0f, 0.0f, 0.0f, ( 1.0f - t ) * 0.75f );
					GUI.DrawTexture ( PlatformUtils.GuiRectFull(), m_gui_settings.white_texture );
				}
				else
				{
					m_fade_in_start_time = Time.realtimeSinceStartup;
	                m_state = 6;
	                m_level_loaded_screen = false;
					player_controller.s_instance.UpdatePlaneModel ();
	                player_controller.WorldPause ( false );
					player_controller.PlayMusicAndSounds ( true );
				}
			}
		}
		else
		{		
			if ( m_state == 0 ||
				m_state == 3 ||
				m_state == 1 ||
				m_state == 4 )
			{
				// The fade takes 0.5 s. In state 0 alpha rises with t (the menu fades in); in 3 it
				// falls as 1 - t (the menu fades out).
				t = 2.0f * ( Time.realtimeSinceStartup - m_fade_in_start_time );
				if ( t < 1.0f )
				{
					if ( m_state == 1 || m_state == 3 || m_state == 4 )
						t = 1.0f - t;
					GUI.color = new Color ( 1.0f, 1.0f, 1.0f, t );
				}
				else
				{
					m_fade_in_start_time = Time.realtimeSinceStartup;
					// The pause takes effect when the fade-in ends: after the first increment
					// the state is 1, on its way to 2 (paused).
					m_state++;
					
					if ( m_state == 1 )
					{
						player_controller.WorldPause ( true );
						player_controller.PlayMusicAndSounds ( false );
					}
					// The second increment turns 1 into 2 (paused) and 4 into 5 (resume), so
					// states 1 and 4 are never seen between frames.
					m_state++;
				}
			}
			
			if ( m_load_main_menu )
			{
	            // Normal time scale is restored before level 1 (the main menu) is loaded.
	            Time.timeScale = 1.0f;
				globals.LoadLevelMy ( 1, false );
			}
			else
			{
				// The menu is drawn during the fade-in (0), while paused (2) and during the
				// fade-out (3).
				if (( m_state == 0 ) || ( m_state == 1 ) || ( m_state == 2 ) || ( m_state == 3 ) )
				{
					switch ( m_menu_type )
					{
						case ePauseMenuType.PAUSE_MENU_MAIN : GUIPauseMenu (); break;
						case ePauseMenuType.PAUSE_MENU_CONFIRM_EXIT : GUIConfirmExit ();  break;
						case ePauseMenuType.PAUSE_MENU_SETTINGS : m_gui_settings.GUIPlayerSettings ();  break;
					}
				}
		
				// Reached only after the resume fade-out ends; it unpauses the world and parks at
				// 6.
				if ( m_state == 5 )
				{
					m_state = 6;
					player_controller.WorldPause ( false );
					player_controller.PlayMusicAndSounds ( true );
				}
			}
		}
	}
	
	public void GUIPauseMenu ()
	{
		GUI.Box ( PlatformUtils.GuiRectFull (), " " );
		GUI.Box ( PlatformUtils.GuiRectFull (), " " );
		GUI.Box ( PlatformUtils.GuiRect ( 0, 77, 320, 306 ), string.Empty, new GUIStyle ( "box_2_empty" ) );
		GUI.Box ( PlatformUtils.GuiRect ( 3, 80, 314, 300 ), " " );
		globals.ShadowText ( PlatformUtils.GuiRect ( 50, 80, 220, 50 ), "Pause", new Color ( 1.0f, 1.0f, 1.0f, 1.0f ) );
		// Debug controls appear only once the menu is fully paused.
		if ( m_state == 2 && globals.s_debug )
		{
			player_controller.s_fps_visible = GUI.Toggle ( PlatformUtils.GuiRect ( 0, 10, 150, 50 ), player_controller.s_fps_visible, "FPS visible" );
			if ( GUI.Button ( PlatformUtils.GuiRect ( 160, 0, 160, 40 ), "Clear Stats", "button_small" ) )
				globals.ClearStatistics ();
			if ( GUI.Button ( PlatformUtils.GuiRect ( 160, 40, 160, 40 ), "Clear Achvmnts", "button_small" ) )
				Achievements.ClearAchievements ();
		}
		
		m_gui_my.BeginKeys ();
		// Resume reacts to its button or to the cancel, Pause and Menu keys, but only in state 2,
		// so presses during a fade are ignored.
		if ( m_gui_my.Button ( PlatformUtils.GuiRect ( 50, 130, 220, 50 ), "Resume" ) || m_gui_my.GetCancelKeyDown () || m_gui_my.GetKeyDown ( KeyCode.Pause ) || m_gui_my.GetKeyDown ( KeyCode.Menu ) )
		{
			if ( m_state == 2 )
			{
				m_state = 3;
				if ( globals.s_debug )
					camera_movement.s_instance.SeekTriggers ();	
				m_fade_in_start_time = Time.realtimeSinceStartup;
				if ( pause_sound )
				{
					pause_sound.Stop ();
					pause_sound.Play ();
				}
				// Returning here skips EndKeys for this frame, as the Settings and Exit branches
				// do.
				return;
			}	
		}
		
		// The button is drawn before the state test, so it stays visible during fades but only
		// acts in state 2.
		if ( m_gui_my.Button ( PlatformUtils.GuiRect ( 50, 240, 220, 50 ), "Settings" ) && m_state == 2 )
		{
			m_menu_type = ePauseMenuType.PAUSE_MENU_SETTINGS;
		}
		else if ( m_gui_my.Button ( PlatformUtils.GuiRect ( 50, 300, 220, 50 ), "Exit to menu", !globals.s_chinese_version ? "button" : "button_chinese" ) && m_state == 2 )
		{
			m_menu_type = ePauseMenuType.PAUSE_MENU_CONFIRM_EXIT;
			// Passes 1 as the confirm dialog's starting focus before the dialog is first drawn.
			m_gui_exit.InitFocus ( 1 );
		}
		else
		{
			m_gui_my.EndKeys ();
		
			if ( m_state == 2 && globals.s_debug )
			{
				// The slider is seeded in OnShowPauseMenu with the camera's z offset from its
				// start position, so it opens at the current position.
				m_debug_pos = GUI.HorizontalSlider ( PlatformUtils.GuiRect ( 10, 400, 300, 50 ), m_debug_pos, 0.0f, level_length );
				camera_movement.s_instance.SetDebugPos ( m_debug_pos );	
			}
		}
	}
	
	public void GUIConfirmExit ()
	{
		GUI.Box ( PlatformUtils.GuiRectFull (), " " );
		GUI.Box ( PlatformUtils.GuiRectFull (), " " );
		GUI.Box ( PlatformUtils.GuiRect ( 17, 97, 286, 206 ), string.Empty, new GUIStyle ( "box_2_empty" ) );
		GUI.Box ( PlatformUtils.GuiRect ( 20, 100, 280, 200 ), " " );
		GUIMy.Label ( PlatformUtils.GuiRect ( 50, 120, 220, 50 ), "Exit to menu?" );
		
		m_gui_exit.BeginKeys ();
		if ( m_gui_exit.Button ( PlatformUtils.GuiRect ( 30, 220, 100, 50 ), "Yes", !globals.s_chinese_version ? "button" : "button_chinese" ) )
			m_load_main_menu = true;
		else if ( m_gui_exit.Button ( PlatformUtils.GuiRect ( 190, 220, 100, 50 ), "No" , !globals.s_chinese_version ? "button" : "button_chinese"))
			m_menu_type = ePauseMenuType.PAUSE_MENU_MAIN;
		else
			m_gui_exit.EndKeys ();
	}
	
	public void OnLeaveSettings ()
	{
		// Called from outside when the settings panel closes, so the pause menu is drawn again.
		m_menu_type = ePauseMenuType.PAUSE_MENU_MAIN;
	}

	public void OnShowPauseMenu ()
	{
		print ( "OnShowPauseMenu()" );
		// Camera z offset from the start position, used as the debug slider's starting value.
		m_debug_pos = camera_movement.s_camera_pos.z - player_controller.cam_start_position.z;
		// Restarting at state 0 begins the fade-in; the world itself is paused only when the fade
		// ends.
		m_state = 0;
		m_gui_my.InitFocus ( 0 );
		m_fade_in_start_time = Time.realtimeSinceStartup;
		player_controller.PauseMusicAndSounds ();
        if (pause_sound)
        {
            // Stopping first makes each opening play the sound from its start.
            pause_sound.Stop();
            pause_sound.Play();
        }
	}
}

/// <summary>
/// Selects which panel OnGUI draws while the pause menu is visible.
/// </summary>
public enum ePauseMenuType
{
	PAUSE_MENU_MAIN,
	PAUSE_MENU_CONFIRM_EXIT,
	PAUSE_MENU_SETTINGS
}
