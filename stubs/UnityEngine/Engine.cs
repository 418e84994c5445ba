// The host's side of the engine stand-in (not a Unity class): the scene table of the build order,
// the frame loop, and the mouse and keys that the host gives each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Engine
	{
		/// <summary>
		/// The build order: scene i is built by scenes[i].
		/// </summary>
		public static List<Action> scenes = new List<Action>();
		public static float frame_step = 0.02f;

		internal static int s_frame;

		/// <summary>
		/// An empty world at time 0 on a 320x480 screen, with fresh PlayerPrefs and no input.
		/// </summary>
		public static void Reset()
		{
			foreach ( GameObject go in GameObject.s_objects.ToArray() )
				Object.DestroyImmediate( go );
			scenes.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
			Input.s_mouse_held = Input.s_mouse_down = Input.s_mouse_up = false;
			Input.s_keys_down.Clear();
			Input.mousePosition = Input.acceleration = Vector3.zero;
			Application.s_level_to_load = -1;
			Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.WindowsPlayer;
			Screen.width = 320;
			Screen.height = 480;
		}

		/// <summary>
		/// Drops every object and builds scene _index at once.
		/// </summary>
		public static void LoadScene( int _index )
		{
			foreach ( GameObject go in GameObject.s_objects.ToArray() )
				Object.DestroyImmediate( go );
			Application.loadedLevel = _index;
			scenes[ _index ]();
		}

		/// <summary>
		/// One frame: Start, Update, coroutines, particles, LateUpdate and OnGUI for the enabled
		/// scripts of active objects, then a pending LoadLevel.
		/// </summary>
		public static void Frame()
		{
			++s_frame;
			Time.realtimeSinceStartup += frame_step;
			Time.deltaTime = frame_step * Time.timeScale;
			Time.time += Time.deltaTime;
			GUI.s_drawn.Clear();

			foreach ( MonoBehaviour script in Scripts( true ) )
				if ( !script.m_started )
				{
					script.m_started = true;
					script.Call( "Start" );
				}
			Call( "Update" );
			foreach ( MonoBehaviour script in Scripts( false ) )
				script.StepCoroutines();
			foreach ( ParticleEmitter emitter in (ParticleEmitter[])Object.FindObjectsOfType( typeof( ParticleEmitter ) ) )
				emitter.Simulate( Time.deltaTime );
			Call( "LateUpdate" );
			Call( "OnGUI" );

			Input.s_mouse_down = Input.s_mouse_up = false;
			Input.s_keys_down.Clear();
			if ( Application.s_level_to_load != -1 )
			{
				int level = Application.s_level_to_load;
				Application.s_level_to_load = -1;
				LoadScene( level );
			}
		}

		public static void Frames( int _count )
		{
			for ( int i = 0; i < _count; ++i )
				Frame();
		}

		/// <summary>
		/// The pointer at (_x, _y) in GUI coordinates (y down), the button held or not.
		/// </summary>
		public static void SetMouse( float _x, float _y, bool _held )
		{
			Input.mousePosition = new Vector3( _x, Screen.height - _y, 0 );
			Input.s_mouse_down = _held && !Input.s_mouse_held;
			Input.s_mouse_up = !_held && Input.s_mouse_held;
			Input.s_mouse_held = _held;
		}

		/// <summary>
		/// A press in one frame and the release in the next.
		/// </summary>
		public static void Tap( float _x, float _y )
		{
			SetMouse( _x, _y, true );
			Frame();
			SetMouse( _x, _y, false );
			Frame();
		}

		/// <summary>
		/// The key counts as pressed in the next frame.
		/// </summary>
		public static void PressKey( KeyCode _key )
		{
			Input.s_keys_down.Add( _key );
		}

		private static List<MonoBehaviour> Scripts( bool _enabled_only )
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach ( GameObject go in GameObject.s_objects.ToArray() )
				if ( go.active )
					foreach ( Component comp in go.m_components )
						if ( comp is MonoBehaviour && ( !_enabled_only || ( (MonoBehaviour)comp ).enabled ) )
							scripts.Add( (MonoBehaviour)comp );
			return scripts;
		}

		private static void Call( string _method )
		{
			foreach ( MonoBehaviour script in Scripts( true ) )
				if ( script && script.m_started && script.gameObject.active && script.enabled )
					script.Call( _method );
		}
	}
}
