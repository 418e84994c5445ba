// Stand-in for Unity's GUIStyle and GUISkin: a style is known by its name (a string converts to
// the style of that name), with a font and a text alignment.
namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight }

	public class GUIStyle
	{
		public string name = "";
		public Font font;
		public TextAnchor alignment;

		public GUIStyle()
		{
		}

		public GUIStyle( GUIStyle _other )
		{
			name = _other.name;
			font = _other.font;
			alignment = _other.alignment;
		}

		public static implicit operator GUIStyle( string _name )
		{
			GUIStyle style = new GUIStyle();
			style.name = _name;
			return style;
		}
	}

	public class GUISkin : Object
	{
		public Font font;
		public GUIStyle[] customStyles = new GUIStyle[ 0 ];
	}
}
