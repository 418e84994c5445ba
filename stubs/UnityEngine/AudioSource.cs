// Stand-in for Unity's AudioSource and AudioListener: no sound is made; a source keeps its
// settings and whether it is playing.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1.0f;
		public bool ignoreListenerVolume;
		public float minDistance = 1.0f;
		public float maxDistance = 500.0f;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class AudioListener
	{
		public static float volume = 1.0f;
		public static bool pause;
	}
}
