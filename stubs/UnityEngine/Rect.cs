// Stand-in for Unity's Rect: x and y of the top-left corner, width and height.
namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect( float _x, float _y, float _width, float _height )
		{
			x = _x;
			y = _y;
			width = _width;
			height = _height;
		}

		public bool Contains( Vector2 _point )
		{
			return _point.x >= x && _point.x < x + width && _point.y >= y && _point.y < y + height;
		}

		public override string ToString()
		{
			return "(" + x.ToString( "0" ) + ", " + y.ToString( "0" ) + ", " + width.ToString( "0" ) + ", " + height.ToString( "0" ) + ")";
		}
	}
}
