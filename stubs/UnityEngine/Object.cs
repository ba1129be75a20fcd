// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Base of every engine object: a destroyed object compares equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b) {
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj) {
			if (obj != null) Engine.QueueDestroy(obj);
		}

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject go in Engine.Objects) {
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) return go;
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) return c;
			}
			return null;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Copy(original, position, rotation);
		}

		static Object Copy(Object original, Vector3 position, Quaternion rotation) {
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			if (go == null && original is Component) go = ((Component)original).gameObject;
			if (go == null) {
				Object plain = (Object)original.MemberwiseClone();
				plain.name = original.name + "(Clone)";
				return plain;
			}
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var originals = new List<GameObject>();
			Collect(go, originals);
			var copies = new List<GameObject>();
			foreach (GameObject o in originals) {
				GameObject c = new GameObject(o == go ? o.name + "(Clone)" : o.name);
				c.tag = o.tag;
				c.selfActive = o.selfActive;
				Transform t = c.transform, ot = o.transform;
				if (o != go) t.SetParentRaw((Transform)map[ot.parent]);
				t.localPosition = ot.localPosition;
				t.localRotation = ot.localRotation;
				t.localScale = ot.localScale;
				map[o] = c;
				map[ot] = t;
				copies.Add(c);
			}
			for (int i = 0; i < originals.Count; i++) {
				foreach (Component oc in originals[i].components) {
					if (oc is Transform) continue;
					// MemberwiseClone copies every field, including private and unserialized ones;
					// Unity's Instantiate copies only serialized fields, so in Unity the rest
					// start from their initial values.
					Component cc = (Component)oc.MemberwiseClone();
					cc.owner = copies[i];
					cc.destroyed = false;
					if (cc is MonoBehaviour) ((MonoBehaviour)cc).ResetRunState();
					if (cc is ParticleSystem) ((ParticleSystem)cc).Play();
					copies[i].components.Add(cc);
					map[oc] = cc;
				}
			}
			foreach (GameObject c in copies)
				foreach (Component cc in c.components)
					if (!(cc is Transform)) Remap(cc, map);
			Transform root = copies[0].transform;
			root.localPosition = position;
			root.localRotation = rotation;
			foreach (GameObject c in copies)
				if (c.activeInHierarchy) Engine.Activate(c);
			return (Object)map[original];
		}

		internal static void Collect(GameObject go, List<GameObject> into) {
			into.Add(go);
			foreach (Transform child in go.transform) Collect(child.gameObject, into);
		}

		// Points references to objects inside the copied hierarchy at their copies; arrays and lists get their own copy.
		static void Remap(Component c, Dictionary<object, object> map) {
			for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				RemapFields(c, t, map);
		}

		static void RemapFields(object o, Type t, Dictionary<object, object> map) {
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				object v = f.GetValue(o);
				if (v != null) f.SetValue(o, RemapValue(v, map));
			}
		}

		// Object references into the copied hierarchy go to their copies; arrays, lists and the
		// game's own [Serializable] classes are copied, as Unity copies serialized fields.
		static object RemapValue(object v, Dictionary<object, object> map) {
			object mapped;
			Type t = v.GetType();
			if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
			if (v is Array && ((Array)v).Rank == 1) {
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++)
					if (a.GetValue(i) != null) a.SetValue(RemapValue(a.GetValue(i), map), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				IList l = (IList)Activator.CreateInstance(t, v);
				for (int i = 0; i < l.Count; i++)
					if (l[i] != null) l[i] = RemapValue(l[i], map);
				return l;
			}
			if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !(v is Delegate)) {
				object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				RemapFields(copy, t, map);
				return copy;
			}
			return v;
		}
	}
}
