// Stand-in for Unity's Time. The engine advances it once a frame.
namespace UnityEngine
{
	public class Time
	{
		public static float timeScale = 1.0f;

		/// <summary>
		/// Seconds of the last frame, times timeScale (0 while paused).
		/// </summary>
		public static float deltaTime;
		/// <summary>
		/// Scaled seconds since the start.
		/// </summary>
		public static float time;
		public static float realtimeSinceStartup;
	}
}
