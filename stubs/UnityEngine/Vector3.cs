// Stand-in for Unity's Vector3 and Vector2.
namespace UnityEngine
{
	/// <summary>
	/// Adds, subtracts and scales component by component; normalized divides by the length.
	/// </summary>
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static readonly Vector3 zero = new Vector3( 0, 0, 0 );

		public Vector3( float _x, float _y, float _z )
		{
			x = _x;
			y = _y;
			z = _z;
		}

		public float sqrMagnitude
		{
			get { return x * x + y * y + z * z; }
		}

		public Vector3 normalized
		{
			get
			{
				float len = Mathf.Sqrt( sqrMagnitude );
				// Only an exact zero length gives zero here; Unity also gives zero for lengths
				// below 1e-5.
				return len > 0 ? this / len : zero;
			}
		}

		public static Vector3 Cross( Vector3 _a, Vector3 _b )
		{
			return new Vector3( _a.y * _b.z - _a.z * _b.y, _a.z * _b.x - _a.x * _b.z, _a.x * _b.y - _a.y * _b.x );
		}

		public static Vector3 Lerp( Vector3 _from, Vector3 _to, float _t )
		{
			_t = Mathf.Clamp01( _t );
			return _from + ( _to - _from ) * _t;
		}

		public static Vector3 operator +( Vector3 _a, Vector3 _b ) { return new Vector3( _a.x + _b.x, _a.y + _b.y, _a.z + _b.z ); }
		public static Vector3 operator -( Vector3 _a, Vector3 _b ) { return new Vector3( _a.x - _b.x, _a.y - _b.y, _a.z - _b.z ); }
		public static Vector3 operator *( Vector3 _a, float _f ) { return new Vector3( _a.x * _f, _a.y * _f, _a.z * _f ); }
		public static Vector3 operator *( float _f, Vector3 _a ) { return _a * _f; }
		public static Vector3 operator /( Vector3 _a, float _f ) { return new Vector3( _a.x / _f, _a.y / _f, _a.z / _f ); }
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2( float _x, float _y )
		{
			x = _x;
			y = _y;
		}
	}
}
