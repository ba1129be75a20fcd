// Stand-in of the Unity engine, for running the game's scripts without Unity.
// A named object in the scene holding a Transform and other components.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;
		readonly Transform tr;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) {
			this.name = name;
			tr = new Transform();
			tr.owner = this;
			components.Add(tr);
			Engine.objects.Add(this);
		}

		public string tag = "Untagged";
		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy {
			get { return selfActive && (ReferenceEquals(tr.parentTr, null) || tr.parentTr.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (selfActive == value) return;
			Engine.ChangeActivity(this, () => selfActive = value);
		}

		// The first active object with this name, in creation order.
		public static GameObject Find(string name) {
			// Unity also reads a name containing "/" as a path down the hierarchy; here the whole
			// string is compared with each object's name.
			foreach (GameObject go in Engine.objects)
				if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			if (type == typeof(Transform)) return tr;
			// Only the first type of each RequireComponent is added here; Unity also adds the
			// second and third types that the attribute can name.
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy) Engine.Activate((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) {
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component {
			var list = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T) list.Add((T)c);
			return list.ToArray();
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public void SendMessage(string methodName) { Send(methodName, null, false); }
		public void SendMessage(string methodName, object value) { Send(methodName, value, true); }

		// Calls the method on every script of the object; inactive objects get no messages, as in Unity.
		void Send(string methodName, object value, bool withArg) {
			bool received = false;
			if (activeInHierarchy) {
				foreach (Component c in components.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.destroyed) continue;
					MethodInfo m = Engine.FindMethod(b.GetType(), methodName, withArg);
					if (m == null) continue;
					received = true;
					Engine.Call(b, m, value);
				}
			}
			if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}
}
