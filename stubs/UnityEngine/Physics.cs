// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Raycasts test the axis-aligned boxes of the active colliders; there is no simulation.

namespace UnityEngine
{
	public struct Ray
	{
		Vector3 dir;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }

		public Vector3 origin;
		public Vector3 direction { get { return dir; } }

		public Vector3 GetPoint(float distance) { return origin + dir * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		// Nearest collider box hit within distance; rays starting inside a box do not hit it.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (GameObject go in Engine.Objects)
			{
				if (go == null || !go.activeInHierarchy) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					float t;
					Vector3 n;
					if (!c.Intersect(ray, out t, out n) || t > distance) continue;
					if (found && t >= hitInfo.distance) continue;
					found = true;
					hitInfo.distance = t;
					hitInfo.point = ray.GetPoint(t);
					hitInfo.normal = n;
					hitInfo.collider = c;
				}
			}
			return found;
		}
	}
}
