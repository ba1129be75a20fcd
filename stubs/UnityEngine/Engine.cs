// Stand-in of the Unity engine, for running the game's scripts without Unity.
// The frame loop: scene loading, script messages by reflection, invokes, coroutines and end-of-frame destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static float FrameSeconds = 1f / 60f;         // unscaled length of one frame
		public static Action<string> SceneBuilder;          // builds the objects of the named scene

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static bool deferring;                              // inside SceneBuilder: Awake/OnEnable wait until it returns
		static int frame;
		internal static double time;                        // scaled seconds since Reset
		internal static string pendingLoad;                 // set by Application.LoadLevel

		internal class Invocation {
			public MonoBehaviour target;
			public string method;
			public double due;
			public float rate;
			public bool repeat;
		}

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public double until;
			public int frame;
			public Coroutine handle;
		}

		// Every live object, active or not, in creation order.
		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		// Destroys every object now, then builds the named scene; Awake/OnEnable go out once the builder returns.
		public static void LoadScene(string name) {
			pendingLoad = null;
			DestroyAll();
			Application.loadedLevelName = name;
			deferring = true;
			try {
				if (SceneBuilder != null) SceneBuilder(name);
			} finally {
				deferring = false;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy) Activate(go);
		}

		// One frame.
		public static void Step() {
			Input.NewFrame();
			frame++;
			Time.deltaTime = FrameSeconds * Time.timeScale;
			time += Time.deltaTime;
			MouseDown();
			for (bool again = true; again; ) {
				again = false;
				foreach (MonoBehaviour b in Behaviours()) {
					if (b.started || !b.live) continue;
					b.started = true;
					again = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.live) Send(b, "Update");
			RunInvokes();
			RunRoutines();
			GUI.Items.Clear();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.live) Send(b, "OnGUI");
			while (destroyQueue.Count > 0) {
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingLoad != null) LoadScene(pendingLoad);
		}

		// A fresh process.
		public static void Reset() {
			foreach (MonoBehaviour b in Behaviours())
				if (b.awoken) Send(b, "OnApplicationQuit");
			DestroyAll();
			objects.Clear();
			invokes.Clear();
			routines.Clear();
			deferring = false;
			frame = 0;
			time = 0;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			FrameSeconds = 1f / 60f;
			SceneBuilder = null;
			pendingLoad = null;
			Application.loadedLevelName = "";
			Screen.SetResolution(1280, 800, true);
			Input.ResetState();
			PlayerPrefs.ResetState();
			Resources.ResetState();
			AudioListener.ResetState();
			GUI.ResetState();
			GoogleIAB.ResetState();
		}

		static void DestroyAll() {
			destroyQueue.Clear();
			for (int pass = 0; pass < 10 && objects.Count > 0; pass++)
				foreach (GameObject go in objects.ToArray())
					if (ReferenceEquals(go.transform.parentTr, null)) DestroyNow(go);
			destroyQueue.Clear();
		}

		static List<MonoBehaviour> Behaviours() {
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components)
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
			return list;
		}

		// ---- messages

		// An instance method of the script (any access, base classes included) with no parameter, or one if withArg.
		internal static MethodInfo FindMethod(Type type, string name, bool withArg) {
			var key = (type, name, withArg);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			MethodInfo none = null, one = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 0 && none == null) none = m;
					if (n == 1 && one == null) one = m;
				}
			found = withArg ? (one ?? none) : none;
			methods[key] = found;
			return found;
		}

		// Runs a script method; an exception is reported and the frame goes on, as in Unity. A returned IEnumerator becomes a coroutine.
		internal static void Call(MonoBehaviour b, MethodInfo m, object arg) {
			object result = null;
			try {
				result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
			} catch (Exception e) {
				LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
			}
			if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
		}

		static void Send(MonoBehaviour b, string name) {
			MethodInfo m = FindMethod(b.GetType(), name, false);
			if (m != null) Call(b, m, null);
		}

		// One line on standard output, where Unity's log would show it.
		internal static void LogException(Exception e) {
			MethodBase at = e.TargetSite;
			Console.WriteLine(e.GetType().Name + ": " + e.Message + (at == null ? "" : " (at " + at.DeclaringType.Name + "." + at.Name + ")"));
		}

		// ---- activation

		internal static void Activate(GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour) Activate((MonoBehaviour)c);
				else if (c is AudioSource && ((AudioSource)c).playOnAwake) ((AudioSource)c).Play();
			}
		}

		// Awake once, then OnEnable; the object is active in the hierarchy.
		internal static void Activate(MonoBehaviour b) {
			if (deferring || b.destroyed) return;
			if (!b.awoken) {
				b.awoken = true;
				Send(b, "Awake");
			}
			Enable(b);
		}

		internal static void Enable(MonoBehaviour b) {
			if (!b.awoken || b.live || !b.enabled || b.destroyed || !b.gameObject.activeInHierarchy) return;
			b.live = true;
			Send(b, "OnEnable");
		}

		internal static void Disable(MonoBehaviour b) {
			if (!b.live) return;
			b.live = false;
			Send(b, "OnDisable");
		}

		// Runs a change of activeSelf or parent, then sends Awake/OnEnable or OnDisable where activeInHierarchy changed.
		internal static void ChangeActivity(GameObject root, Action change) {
			var all = new List<GameObject>();
			Object.Collect(root, all);
			bool[] before = all.Select(g => g.activeInHierarchy).ToArray();
			change();
			for (int i = 0; i < all.Count; i++) {
				GameObject g = all[i];
				bool now = g.activeInHierarchy;
				if (now == before[i] || g.destroyed) continue;
				if (now) {
					Activate(g);
				} else {
					foreach (Component c in g.components.ToArray()) {
						MonoBehaviour b = c as MonoBehaviour;
						if (b == null) continue;
						Disable(b);
						EndRoutines(b);
					}
				}
			}
		}

		// ---- destruction

		internal static void QueueDestroy(Object obj) {
			if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		static void DestroyNow(Object o) {
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null) {
				var all = new List<GameObject>();
				Object.Collect(go, all);
				foreach (GameObject g in all)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour) Retire((MonoBehaviour)c);
				go.transform.SetParentRaw(null);
				foreach (GameObject g in all) {
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					objects.Remove(g);
				}
			} else if (o is Transform) {
				Console.WriteLine("Can't destroy Transform component of '" + o.name + "'.");
			} else if (o is Component) {
				Component c = (Component)o;
				if (c is MonoBehaviour) Retire((MonoBehaviour)c);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			} else {
				o.destroyed = true;
			}
		}

		// OnDisable and OnDestroy, then no more invokes or coroutines.
		static void Retire(MonoBehaviour b) {
			Disable(b);
			if (b.awoken) Send(b, "OnDestroy");
			invokes.RemoveAll(i => i.target == (object)b);
			EndRoutines(b);
		}

		// A prefab leaves the scene: no messages, invokes or coroutines, not in Objects.
		internal static void Detach(GameObject go) {
			var all = new List<GameObject>();
			Object.Collect(go, all);
			go.transform.SetParentRaw(null);
			foreach (GameObject g in all) {
				objects.Remove(g);
				destroyQueue.Remove(g);
				foreach (Component c in g.components) {
					invokes.RemoveAll(i => i.target == (object)c);
					EndRoutines(c);
				}
			}
		}

		// ---- invokes

		internal static void AddInvoke(MonoBehaviour b, string method, float delay, float rate, bool repeat) {
			invokes.Add(new Invocation { target = b, method = method, due = time + delay, rate = rate, repeat = repeat });
		}

		static void RunInvokes() {
			foreach (Invocation inv in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList()) {
				if (!invokes.Contains(inv)) continue;
				if (inv.repeat && inv.rate > 0f) inv.due += inv.rate;
				else invokes.Remove(inv);
				MethodInfo m = FindMethod(inv.target.GetType(), inv.method, false);
				if (m == null) Console.WriteLine("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
				else Call(inv.target, m, null);
			}
		}

		// ---- coroutines

		// Runs the body up to its first yield now, as Unity does.
		internal static Coroutine StartRoutine(MonoBehaviour b, IEnumerator body) {
			if (!b.gameObject.activeInHierarchy) {
				Console.WriteLine("Coroutine couldn't be started because the the game object '" + b.name + "' is inactive!");
				return null;
			}
			Routine r = new Routine { owner = b, body = body, handle = new Coroutine() };
			Advance(r);
			return r.handle;
		}

		static bool Finish(Routine r) {
			r.handle.done = true;
			return true;
		}

		// Ends every coroutine of that script.
		static void EndRoutines(Component owner) {
			routines.RemoveAll(r => r.owner == (object)owner && Finish(r));
		}

		static void Advance(Routine r) {
			bool more;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				LogException(e);
				more = false;
			}
			if (!more || r.handle.done || !r.owner.gameObject.activeInHierarchy) {
				routines.Remove(r);
				Finish(r);
				return;
			}
			r.wait = r.body.Current;
			r.frame = frame;
			if (r.wait is WaitForSeconds) r.until = time + ((WaitForSeconds)r.wait).seconds;
			if (!routines.Contains(r)) routines.Add(r);
		}

		// yield null and anything else: next frame; WaitForSeconds: scaled time; WWW: when done; Coroutine: when finished.
		static bool Ready(Routine r) {
			if (r.frame == frame) return false;
			if (r.wait is WaitForSeconds) return time >= r.until;
			if (r.wait is WWW) return ((WWW)r.wait).isDone;
			if (r.wait is Coroutine) return ((Coroutine)r.wait).done;
			return true;
		}

		static void RunRoutines() {
			foreach (Routine r in routines.ToArray())
				if (!r.handle.done && Ready(r)) Advance(r);
		}

		// ---- mouse

		// On a press: the topmost active GUITexture under the mouse, else the nearest collider under it, gets OnMouseDown.
		static void MouseDown() {
			if (!Input.GetMouseButtonDown(0)) return;
			Vector3 m = Input.mousePosition;
			GameObject target = null;
			float z = float.NegativeInfinity;
			foreach (GameObject go in objects.ToArray()) {
				if (!go.activeInHierarchy) continue;
				foreach (GUITexture g in go.GetComponents<GUITexture>())
					if (g.enabled && go.transform.position.z >= z && g.GetScreenRect().Contains(m)) {
						target = go;
						z = go.transform.position.z;
					}
			}
			if (target == null) {
				Camera cam = Camera.main;
				RaycastHit hit;
				if (cam != null && Physics.Raycast(cam.ScreenPointToRay(m), out hit)) target = hit.collider.gameObject;
			}
			if (target == null) return;
			foreach (Component c in target.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.live) Send(b, "OnMouseDown");
			}
		}
	}

	public static class Time {
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}
}
