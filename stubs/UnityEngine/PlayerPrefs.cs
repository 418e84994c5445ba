// Stand-in for Unity's PlayerPrefs: saved settings, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A getter gives its default when the key is absent or holds the other number type.
	/// </summary>
	public class PlayerPrefs
	{
		private static Dictionary<string, object> s_prefs = new Dictionary<string, object>();

		public static bool HasKey( string _key ) { return s_prefs.ContainsKey( _key ); }
		public static void SetInt( string _key, int _value ) { s_prefs[ _key ] = _value; }
		public static void SetFloat( string _key, float _value ) { s_prefs[ _key ] = _value; }
		public static void DeleteKey( string _key ) { s_prefs.Remove( _key ); }
		public static void DeleteAll() { s_prefs.Clear(); }

		public static int GetInt( string _key, int _default = 0 )
		{
			object value;
			return s_prefs.TryGetValue( _key, out value ) && value is int ? (int)value : _default;
		}

		public static float GetFloat( string _key, float _default = 0 )
		{
			object value;
			return s_prefs.TryGetValue( _key, out value ) && value is float ? (float)value : _default;
		}
	}
}
