// Stand-in of the Unity engine, for running the game's scripts without Unity.

namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static int seed { set { rng = new System.Random(value); } }

		// max excluded; min when the range is empty.
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

		// both ends included.
		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static float value { get { return (float)(rng.Next(0, (1 << 24) + 1) / (double)(1 << 24)); } }
	}
}
