// Stand-in for Unity's Resources, RenderSettings, Random and Debug.
using System;

namespace UnityEngine
{
	public class Resources
	{
		/// <summary>
		/// No resource folder ships with this stand-in, so no asset is ever found.
		/// </summary>
		public static Object Load( string _path, Type _type )
		{
			return null;
		}

		// Nothing is ever loaded, so there is nothing to unload.
		public static void UnloadUnusedAssets()
		{
		}
	}

	public class RenderSettings
	{
		public static float fogDensity;
	}

	public class Random
	{
		private static System.Random s_random = new System.Random();

		public static float Range( float _min, float _max )
		{
			return _min + (float)s_random.NextDouble() * ( _max - _min );
		}
	}

	public class Debug
	{
		public static void Log( object _message )
		{
			Console.WriteLine( _message );
		}

		public static void LogError( object _message )
		{
			Console.WriteLine( "Error: " + _message );
		}
	}
}
