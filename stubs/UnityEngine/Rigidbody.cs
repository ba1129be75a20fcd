// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Bodies hold their settings only; nothing is simulated.

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float drag;
		public float angularDrag = 0.05f;
		public float mass = 1f;
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 centerOfMass;
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
	}
}
