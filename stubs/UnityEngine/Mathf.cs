// Stand-in for Unity's Mathf: float math helpers.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180.0f;
		public const float Rad2Deg = 180.0f / PI;

		public static float Sin( float _f ) { return (float)Math.Sin( _f ); }
		public static float Sqrt( float _f ) { return (float)Math.Sqrt( _f ); }
		public static float Floor( float _f ) { return (float)Math.Floor( _f ); }
		public static float Abs( float _f ) { return Math.Abs( _f ); }
		public static float Min( float _a, float _b ) { return Math.Min( _a, _b ); }
		public static int Min( int _a, int _b ) { return Math.Min( _a, _b ); }
		public static float Max( float _a, float _b ) { return Math.Max( _a, _b ); }
		public static int Max( int _a, int _b ) { return Math.Max( _a, _b ); }
		public static float Clamp( float _f, float _min, float _max ) { return _f < _min ? _min : ( _f > _max ? _max : _f ); }
		public static float Clamp01( float _f ) { return Clamp( _f, 0, 1 ); }

		/// <summary>
		/// From _a to _b as _t goes from 0 to 1; _t is clamped to that range.
		/// </summary>
		public static float Lerp( float _a, float _b, float _t )
		{
			return _a + ( _b - _a ) * Clamp01( _t );
		}

		/// <summary>
		/// Like Lerp, with the speed eased in and out (3t^2 - 2t^3).
		/// </summary>
		public static float SmoothStep( float _from, float _to, float _t )
		{
			_t = Clamp01( _t );
			return Lerp( _from, _to, _t * _t * ( 3.0f - 2.0f * _t ) );
		}

		/// <summary>
		/// _t wrapped into [0, _length] (float rounding can give _length itself).
		/// </summary>
		public static float Repeat( float _t, float _length )
		{
			return Clamp( _t - Floor( _t / _length ) * _length, 0, _length );
		}
	}
}
