// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Position, rotation and scale relative to the parent, with the world values derived through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal Transform parentTr;
		readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTr; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent, bool worldPositionStays) {
			if (ReferenceEquals(parent, parentTr)) return;
			Vector3 p = position, s = lossyScale;
			Quaternion r = rotation;
			Engine.ChangeActivity(gameObject, () => SetParentRaw(parent));
			if (!worldPositionStays) return;
			position = p;
			rotation = r;
			Vector3 ps = parentTr == null ? Vector3.one : parentTr.lossyScale;
			localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
		}

		internal void SetParentRaw(Transform parent) {
			if (!ReferenceEquals(parentTr, null)) parentTr.children.Remove(this);
			parentTr = parent;
			if (!ReferenceEquals(parent, null)) parent.children.Add(this);
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 position {
			get { return parentTr == null ? localPosition : parentTr.TransformPoint(localPosition); }
			set { localPosition = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTr == null ? localRotation : parentTr.rotation * localRotation; }
			set { localRotation = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Multiplies the scales axis by axis and ignores rotation; Unity derives lossyScale from
		/// the world matrix, so the two differ under rotated, non-uniformly scaled parents.
		/// </summary>
		public Vector3 lossyScale {
			get { return parentTr == null ? localScale : Vector3.Scale(parentTr.lossyScale, localScale); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 point) {
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTr == null ? p : parentTr.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point) {
			Vector3 p = parentTr == null ? point : parentTr.InverseTransformPoint(point);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Div(p.x, localScale.x), Div(p.y, localScale.y), Div(p.z, localScale.z));
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		// Rotates in local space, as Unity's default Space.Self.
		public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d, Vector3.up);
		}
	}
}
