// Stand-in for Unity's Screen: its size in pixels, set by the host (a 320x480 portrait phone at
// first).
namespace UnityEngine
{
	public class Screen
	{
		public static int width = 320;
		public static int height = 480;
	}
}
