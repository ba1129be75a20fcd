// Stand-in of the Unity engine, for running the game's scripts without Unity.
// A perspective camera at its transform; nothing is rendered.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;

		// First active, enabled camera on an object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Objects)
				{
					if (go == null || !go.activeInHierarchy || go.tag != "MainCamera") continue;
					foreach (Camera c in go.GetComponents<Camera>())
						if (c.enabled) return c;
				}
				return null;
			}
		}

		float TanHalfFov() { return (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		static float Aspect() { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; }

		// Ray from the near plane through the screen point (origin bottom-left, in pixels).
		public Ray ScreenPointToRay(Vector3 position)
		{
			float t = TanHalfFov();
			float nx = 2f * position.x / Screen.width - 1f;
			float ny = 2f * position.y / Screen.height - 1f;
			Vector3 local = new Vector3(nx * t * Aspect(), ny * t, 1f);
			Quaternion rot = transform.rotation;
			return new Ray(transform.position + rot * (local * nearClipPlane), rot * local);
		}

		// Screen pixels of a world point; z is its depth along the view direction.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float t = TanHalfFov();
			float z = local.z;
			float sx = (local.x / (z * t * Aspect()) + 1f) * 0.5f * Screen.width;
			float sy = (local.y / (z * t) + 1f) * 0.5f * Screen.height;
			return new Vector3(sx, sy, z);
		}
	}
}
