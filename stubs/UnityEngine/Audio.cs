// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Nothing is heard; sources only remember whether they play.

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		// Set: the source starts playing when its object is made or activated, as in a prefab.
		public bool playOnAwake;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;

		internal static void ResetState() { volume = 1f; }
	}
}
