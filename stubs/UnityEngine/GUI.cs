// Stand-in for Unity's immediate-mode GUI (y down from the top of the screen). Controls act on
// the host's mouse input of this frame, and what is drawn is kept for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUI
	{
		public static GUISkin skin;
		public static Color color = new Color( 1, 1, 1, 1 );

		/// <summary>
		/// What was drawn this frame, a line each (the host's, not Unity's).
		/// </summary>
		public static List<string> s_drawn = new List<string>();

		public static void Label( Rect _rect, string _text, GUIStyle _style = null )
		{
			Draw( "label", _rect, _text );
		}

		public static void Box( Rect _rect, string _text, GUIStyle _style = null )
		{
			if ( _text.Trim().Length != 0 )
				Draw( "box", _rect, _text );
		}

		public static void DrawTexture( Rect _rect, Texture _texture, ScaleMode _mode = ScaleMode.StretchToFill, bool _alpha_blend = true, float _aspect = 0 )
		{
			Draw( "texture", _rect, _texture ? _texture.name : "none" );
		}

		/// <summary>
		/// True when the mouse button is released inside the rect this frame.
		/// </summary>
		public static bool Button( Rect _rect, string _text, GUIStyle _style = null )
		{
			Draw( "button", _rect, _text );
			return Input.GetMouseButtonUp( 0 ) && _rect.Contains( MouseGuiPosition() );
		}

		public static bool Button( Rect _rect, Texture _image, GUIStyle _style )
		{
			return Button( _rect, _image ? _image.name : "none", _style );
		}

		public static bool Toggle( Rect _rect, bool _value, string _text )
		{
			return Button( _rect, ( _value ? "[x] " : "[ ] " ) + _text ) ? !_value : _value;
		}

		/// <summary>
		/// The clicked cell, row by row with _columns cells a row, else _selected.
		/// </summary>
		public static int SelectionGrid( Rect _rect, int _selected, string[] _texts, int _columns, GUIStyle _style )
		{
			int rows = ( _texts.Length + _columns - 1 ) / _columns;
			float w = _rect.width / _columns;
			float h = _rect.height / rows;
			for ( int i = 0; i < _texts.Length; ++i )
			{
				Rect cell = new Rect( _rect.x + ( i % _columns ) * w, _rect.y + ( i / _columns ) * h, w, h );
				if ( Button( cell, ( i == _selected ? "* " : "" ) + _texts[ i ], _style ) )
					_selected = i;
			}
			return _selected;
		}

		/// <summary>
		/// The value under the mouse while the button is held inside the rect, else _value.
		/// </summary>
		public static float HorizontalSlider( Rect _rect, float _value, float _min, float _max )
		{
			Vector2 mouse = MouseGuiPosition();
			if ( Input.GetMouseButton( 0 ) && _rect.Contains( mouse ) )
				_value = Mathf.Clamp( _min + ( mouse.x - _rect.x ) / _rect.width * ( _max - _min ), _min, _max );
			Draw( "slider", _rect, _value.ToString( "0.00" ) );
			return _value;
		}

		private static Vector2 MouseGuiPosition()
		{
			return new Vector2( Input.mousePosition.x, Screen.height - Input.mousePosition.y );
		}

		private static void Draw( string _kind, Rect _rect, string _text )
		{
			s_drawn.Add( _kind + " " + _rect + " " + _text.Replace( "\n", " " ) );
		}
	}
}
