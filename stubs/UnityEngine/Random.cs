// Stand-in of the Unity engine, for running the game's scripts without Unity.

namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		// max excluded; min when the range is empty.
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
	}
}
