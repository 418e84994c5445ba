// Stand-in for Unity's Quaternion: a rotation, kept as given (the stand-in does no rotation math).
namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static readonly Quaternion identity = new Quaternion( 0, 0, 0, 1 );

		public Quaternion( float _x, float _y, float _z, float _w )
		{
			x = _x;
			y = _y;
			z = _z;
			w = _w;
		}
	}
}
