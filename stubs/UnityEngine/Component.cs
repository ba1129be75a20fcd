// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Components, behaviours and the scripts' MonoBehaviour base with invokes and coroutines.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Camera camera { get { return owner.camera; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		// A MonoBehaviour turned off gets no more Update or OnGUI; its coroutines go on.
		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b == null) return;
				if (value) Engine.Enable(b);
				else Engine.Disable(b);
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, live; // live: OnEnable sent and no OnDisable since

		internal void ResetRunState() { awoken = started = live = false; }

		public static void print(object message) { Debug.Log(message); }

		// Invokes run on scaled time and go on while the object is inactive; destroying it ends them.
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, 0f, false); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate, true); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value) {
			MethodInfo m = Engine.FindMethod(GetType(), methodName, true);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) {
				Console.WriteLine("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!gameObject.activeInHierarchy) return Engine.StartRoutine(this, null);
			IEnumerator e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			return Engine.StartRoutine(this, e);
		}
	}

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal bool done;
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
