// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Bodies hold their settings only; nothing is simulated.

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public bool isKinematic;
	}

	public class Joint : Component
	{
	}
}
