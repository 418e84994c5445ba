// Stand-in for Unity's Input: the host sets the mouse, keys and tilt before each frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Return, Escape, Pause, Menu, LeftShift, RightShift,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3
	}

	public class Input
	{
		internal static bool s_mouse_held;
		internal static bool s_mouse_down;
		internal static bool s_mouse_up;
		internal static HashSet<KeyCode> s_keys_down = new HashSet<KeyCode>();

		/// <summary>
		/// In pixels, y up from the bottom of the screen.
		/// </summary>
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static bool GetMouseButton( int _button ) { return _button == 0 && s_mouse_held; }
		public static bool GetMouseButtonDown( int _button ) { return _button == 0 && s_mouse_down; }
		public static bool GetMouseButtonUp( int _button ) { return _button == 0 && s_mouse_up; }

		/// <summary>
		/// True in the frame the key was pressed.
		/// </summary>
		public static bool GetKeyDown( KeyCode _key )
		{
			return s_keys_down.Contains( _key );
		}

		/// <summary>
		/// Names such as "return" or "joystick button 0".
		/// </summary>
		public static bool GetKeyDown( string _name )
		{
			string key = _name.Replace( "joystick button ", "JoystickButton" ).Replace( " ", "" );
			foreach ( KeyCode code in s_keys_down )
				if ( string.Compare( code.ToString(), key, true ) == 0 )
					return true;
			return false;
		}
	}
}
