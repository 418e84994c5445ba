// Stand-in for Unity's Application: the platform and the scenes of the build order, which the
// host builds (Engine.scenes).
namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer, WindowsEditor, OSXPlayer, OSXEditor, IPhonePlayer, Android }

	public class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;

		internal static int s_level_to_load = -1;

		public static int loadedLevel { get; internal set; }

		public static int levelCount
		{
			get { return Engine.scenes.Count; }
		}

		/// <summary>
		/// The scene is built at the end of the frame, after the current objects are dropped.
		/// </summary>
		public static void LoadLevel( int _index )
		{
			s_level_to_load = _index;
		}

		public static void OpenURL( string _url )
		{
			Debug.Log( "OpenURL " + _url );
		}
	}
}
