// Stand-in for Unity's textures and fonts: named assets with no pixels (no art ships here).
namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D( string _name )
		{
			name = _name;
		}
	}

	public class Font : Object
	{
	}
}
