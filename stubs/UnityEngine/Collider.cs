// Stand-in of the Unity engine, for running the game's scripts without Unity.
// A collider is an axis-aligned box; collisions are reported by the host, not simulated.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		// The box: around transform.position + center, size scaled by the lossy scale.
		internal void GetBox(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			Vector3 c = transform.position + center;
			min = c - half;
			max = c + half;
		}

		// Distance along the ray to the box's surface, and the face normal there.
		internal bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 min, max;
			GetBox(out min, out max);
			distance = 0f;
			normal = Vector3.zero;
			float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
				float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z;
				float hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if (Math.Abs(d) < 1e-12f)
				{
					if (o < lo || o > hi) return false;
					continue;
				}
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
				if (t1 > tNear) { tNear = t1; axis = i; }
				if (t2 < tFar) tFar = t2;
				if (tNear > tFar) return false;
			}
			if (axis < 0 || tNear < 0f) return false;
			distance = tNear;
			float dirOnAxis = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
			float sign = dirOnAxis > 0f ? -1f : 1f;
			normal = axis == 0 ? new Vector3(sign, 0f, 0f) : axis == 1 ? new Vector3(0f, sign, 0f) : new Vector3(0f, 0f, sign);
			return true;
		}
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	// Filled in by the host when it reports a collision.
	public class Collision
	{
		GameObject go;

		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Vector3 relativeVelocity;

		public GameObject gameObject
		{
			get { return go != null ? go : collider != null ? collider.gameObject : null; }
			set { go = value; }
		}
	}
}
