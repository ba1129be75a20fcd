// The command runner: it plays the device's part (touches, keys, physics contacts, the native
// plugins' answers) and steps the stand-in engine, 60 frames a second of game time.
using System;
using System.Globalization;
using UnityEngine;

namespace Example
{
	public class Host
	{
		/// <summary>
		/// A fresh engine whose scenes are built by Scenes.Build, with PlayerPrefs read from and
		/// saved to prefsPath (none: kept in memory only).
		/// </summary>
		public Host(string prefsPath = null)
		{
			Engine.Reset();
			pressed = null;
			Engine.SceneBuilder = Scenes.Build;
			if (prefsPath != null) {
				PlayerPrefs.Load(prefsPath);
			}
		}

		public void Load(string scene)
		{
			Engine.LoadScene(scene);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Runs every line of a script; false once one of them is quit.
		/// </summary>
		public bool RunScript(string script)
		{
			foreach (string line in script.Split('\n')) {
				if (!Run(line)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Runs one command line; false when it is quit. Blank lines and # comments do nothing.
		/// </summary>
		public bool Run(string line)
		{
			string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) {
				return true;
			}
			int n = w.Length - 1;
			try {
				Command(w, n);
			} catch (FormatException) {
				Console.WriteLine("not a number in: " + line.Trim());
			}
			PlayerPrefs.Save();
			return !(w[0] == "quit" && n == 0);
		}

		static void Command(string[] w, int n)
		{
			switch (w[0] + "/" + Math.Min(n, 3)) {
			case "wait/1":
				Frames(Num(w[1]));
				break;
			case "tap/1":
			case "tap/2":
			case "tap/3":
				Touch(Words(w, 1, n), 0);
				break;
			case "press/1":
			case "press/2":
			case "press/3":
				Press(Words(w, 1, n));
				break;
			case "release/0":
				Release();
				break;
			case "hold/2":
			case "hold/3":
				Touch(Words(w, 1, n - 1), Num(w[n]));
				break;
			case "drag/3":
				Drag(Words(w, 1, n - 2), Num(w[n - 1]), Num(w[n]));
				break;
			case "pinch/1":
				Pinch(Num(w[1]));
				break;
			case "key/1":
			case "key/2":
				if (n > 1 && (w[2] == "down" || w[2] == "up")) {
					KeyHeld(w[1], w[2] == "down");
				} else {
					Key(w[1], n > 1 ? Num(w[2]) : 0);
				}
				break;
			case "collide/2":
			case "collide/3":
				Collide(w[1], w[2], n > 2 ? Num(w[3]) : -1);
				break;
			case "trigger/2":
				Trigger(w[1], w[2]);
				break;
			case "send/2":
			case "send/3":
				Send(w[1], w[2], n > 2 ? Words(w, 3, n) : null);
				break;
			case "show/1":
			case "show/2":
			case "show/3":
				Show(Words(w, 1, n));
				break;
			case "gui/0":
				ShowGui();
				break;
			case "prefs/0":
				ShowPrefs();
				break;
			case "quit/0":
				break;
			default:
				Console.WriteLine("unknown command: " + string.Join(" ", w));
				break;
			}
		}

		// A name of several words, such as Main Camera.
		static string Words(string[] w, int first, int last)
		{
			return string.Join(" ", w, first, last - first + 1);
		}

		static float Num(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		static void Frames(float seconds)
		{
			int n = (int)Math.Round(seconds / Engine.FrameSeconds);
			for (int i = 0; i < n; i++) {
				Engine.Step();
			}
		}

		/// <summary>
		/// The live object of that name, an active one first.
		/// </summary>
		public static GameObject Named(string name)
		{
			GameObject found = null;
			foreach (GameObject go in Engine.Objects) {
				if (go.name == name) {
					if (go.activeInHierarchy) {
						return go;
					}
					if (found == null) {
						found = go;
					}
				}
			}
			return found;
		}

		/// <summary>
		/// Where NAME is on the screen (pixels, origin bottom-left): the centre of its GUITexture,
		/// its place through the main camera, or the centre of a last-frame GUI button whose text or
		/// texture is NAME.
		/// </summary>
		public static bool ScreenPoint(string name, out Vector2 point)
		{
			point = Vector2.zero;
			GameObject go = Named(name);
			if (go != null && go.guiTexture != null) {
				Rect r = go.guiTexture.GetScreenRect();
				point = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
				return true;
			}
			if (go != null && Camera.main != null) {
				Collider c = go.GetComponent<Collider>();
				Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position + (c != null ? c.center : Vector3.zero));
				point = new Vector2(p.x, p.y);
				if (p.z > 0) {
					return true;
				}
			}
			foreach (GUI.Item item in GUI.Items) {
				if (item.Kind == "Button" && (item.text == name || (item.image != null && item.image.name == name))) {
					point = new Vector2(item.rect.x + item.rect.width / 2, Screen.height - (item.rect.y + item.rect.height / 2));
					return true;
				}
			}
			Console.WriteLine(name + (go != null ? ": not in view" : ": not found"));
			return false;
		}

		static UnityEngine.Touch Finger(int id, Vector2 position, Vector2 delta, TouchPhase phase)
		{
			UnityEngine.Touch t = new UnityEngine.Touch();
			t.fingerId = id;
			t.position = position;
			t.deltaPosition = delta;
			t.phase = phase;
			return t;
		}

		// One finger, seen as a touch and as mouse button 0, as on a device.
		static void Finger(Vector2 p, Vector2 delta, TouchPhase phase)
		{
			Input.SetMousePosition(new Vector3(p.x, p.y, 0));
			Input.SetMouseButton(0, phase != TouchPhase.Ended);
			Input.SetTouches(Finger(0, p, delta, phase));
			Engine.Step();
		}

		static void Lift()
		{
			Input.SetTouches();
		}

		// The finger that press put down and release lifts.
		static Vector2? pressed;

		/// <summary>
		/// A finger put down on NAME that stays there across later commands until release; false
		/// when NAME is not on the screen.
		/// </summary>
		static bool Press(string name)
		{
			Vector2 p;
			if (!ScreenPoint(name, out p)) {
				return false;
			}
			pressed = p;
			Finger(p, Vector2.zero, TouchPhase.Began);
			Input.SetTouches(Finger(0, p, Vector2.zero, TouchPhase.Stationary));
			return true;
		}

		static void Release()
		{
			if (pressed == null) {
				Console.WriteLine("release: no finger is down");
				return;
			}
			Finger(pressed.Value, Vector2.zero, TouchPhase.Ended);
			Lift();
			pressed = null;
		}

		/// <summary>
		/// tap (seconds 0): press, and a frame later release; hold: the finger stays that long.
		/// </summary>
		static void Touch(string name, float seconds)
		{
			if (!Press(name)) {
				return;
			}
			int n = (int)Math.Round(seconds / Engine.FrameSeconds);
			for (int i = 1; i < n; i++) {
				Engine.Step();
			}
			Release();
		}

		/// <summary>
		/// One finger from NAME moving by (dx, dy) pixels over 10 frames.
		/// </summary>
		static void Drag(string name, float dx, float dy)
		{
			Vector2 p;
			if (!ScreenPoint(name, out p)) {
				return;
			}
			Vector2 step = new Vector2(dx / 10, dy / 10);
			Finger(p, Vector2.zero, TouchPhase.Began);
			for (int i = 0; i < 10; i++) {
				p = p + step;
				Finger(p, step, TouchPhase.Moved);
			}
			Finger(p, Vector2.zero, TouchPhase.Ended);
			Lift();
		}

		/// <summary>
		/// Two fingers about the screen's centre moving apart by d pixels (together when negative)
		/// over 10 frames.
		/// </summary>
		static void Pinch(float d)
		{
			Vector2 c = new Vector2(Screen.width / 2f, Screen.height / 2f);
			Vector2 half = new Vector2(100, 0), step = new Vector2(d / 20, 0);
			Input.SetTouches(Finger(0, c - half, Vector2.zero, TouchPhase.Began), Finger(1, c + half, Vector2.zero, TouchPhase.Began));
			Engine.Step();
			for (int i = 0; i < 10; i++) {
				half = half + step;
				Input.SetTouches(Finger(0, c - half, -step, TouchPhase.Moved), Finger(1, c + half, step, TouchPhase.Moved));
				Engine.Step();
			}
			Input.SetTouches(Finger(0, c - half, Vector2.zero, TouchPhase.Ended), Finger(1, c + half, Vector2.zero, TouchPhase.Ended));
			Engine.Step();
			Lift();
		}

		/// <summary>
		/// A key by its KeyCode name (UpArrow, PageUp, R ...) or as up, down, left, right; pressed for
		/// a frame, or held that many seconds, then released.
		/// </summary>
		static void Key(string name, float seconds)
		{
			KeyCode key;
			if (!KeyNamed(name, out key)) {
				return;
			}
			Input.SetKey(key, true);
			Frames(Math.Max(seconds, Engine.FrameSeconds));
			Input.SetKey(key, false);
			Engine.Step();
		}

		/// <summary>
		/// key KEY down: the key goes down for a frame and stays down across later commands;
		/// key KEY up: it is let go for a frame.
		/// </summary>
		static void KeyHeld(string name, bool held)
		{
			KeyCode key;
			if (KeyNamed(name, out key)) {
				Input.SetKey(key, held);
				Engine.Step();
			}
		}

		// KEY by its KeyCode name or as up, down, left, right.
		static bool KeyNamed(string name, out KeyCode key)
		{
			string[] aliases = { "up", "UpArrow", "down", "DownArrow", "left", "LeftArrow", "right", "RightArrow" };
			for (int i = 0; i < aliases.Length; i += 2) {
				if (name.ToLowerInvariant() == aliases[i]) {
					name = aliases[i + 1];
				}
			}
			if (!Enum.TryParse(name, true, out key) || !Enum.IsDefined(typeof(KeyCode), key)) {
				Console.WriteLine(name + ": no such key");
				return false;
			}
			return true;
		}

		static bool Both(string a, string b, out GameObject ga, out GameObject gb)
		{
			ga = Named(a);
			gb = Named(b);
			if (ga == null || gb == null) {
				Console.WriteLine((ga == null ? a : b) + ": not found");
				return false;
			}
			return true;
		}

		/// <summary>
		/// OnCollisionEnter on A's scripts with B as the other, touching at B's place; the impact
		/// speed is the bodies' relative velocity, or speed when given.
		/// </summary>
		static void Collide(string a, string b, float speed)
		{
			GameObject ga, gb;
			if (!Both(a, b, out ga, out gb)) {
				return;
			}
			Collision c = new Collision();
			c.gameObject = gb;
			c.collider = gb.GetComponent<Collider>();
			ContactPoint contact = new ContactPoint();
			contact.point = gb.transform.position;
			contact.normal = (ga.transform.position - gb.transform.position).normalized;
			contact.thisCollider = ga.GetComponent<Collider>();
			contact.otherCollider = c.collider;
			c.contacts = new ContactPoint[] { contact };
			Vector3 va = ga.rigidbody != null ? ga.rigidbody.velocity : Vector3.zero;
			Vector3 vb = gb.rigidbody != null ? gb.rigidbody.velocity : Vector3.zero;
			c.relativeVelocity = speed >= 0 ? contact.normal * -speed : va - vb;
			ga.SendMessage("OnCollisionEnter", c);
		}

		/// <summary>
		/// OnTriggerEnter on A's scripts with B's collider.
		/// </summary>
		static void Trigger(string a, string b)
		{
			GameObject ga, gb;
			if (Both(a, b, out ga, out gb)) {
				ga.SendMessage("OnTriggerEnter", gb.GetComponent<Collider>());
			}
		}

		// The call-backs that the native popup plugins make: MNWP8Dialog's OnOkDel and OnCancelDel,
		// and the messages' onPopUpCallBack.
		static readonly string[] callBacks = { "OnOkDel", "OnCancelDel", "onPopUpCallBack" };

		/// <summary>
		/// A message to an object, as a native popup plugin calls back; no other method is sent.
		/// </summary>
		static void Send(string name, string method, string arg)
		{
			if (Array.IndexOf(callBacks, method) < 0) {
				Console.WriteLine("send: " + method + " refused; only a native popup's call-back is sent (" + string.Join(", ", callBacks) + ")");
				return;
			}
			GameObject go = Named(name);
			if (go == null) {
				Console.WriteLine(name + ": not found");
			} else if (arg == null) {
				go.SendMessage(method);
			} else {
				go.SendMessage(method, arg);
			}
		}

		static string V(Vector3 v)
		{
			return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")";
		}

		// Three decimals, without a minus sign on what rounds to 0.
		static string F(float f)
		{
			return (Math.Round(f, 3) + 0.0).ToString("0.###", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// NAME: active, position, rotation (Euler angles), scale, and what it has of texture, colour, text and sound.
		/// </summary>
		static void Show(string name)
		{
			GameObject go = Named(name);
			if (go == null) {
				Console.WriteLine(name + ": not found");
				return;
			}
			string s = name + ": active " + (go.activeInHierarchy ? "yes" : "no") + ", position " + V(go.transform.position)
				+ ", rotation " + V(go.transform.eulerAngles) + ", scale " + V(go.transform.localScale);
			GUITexture g = go.guiTexture;
			if (g != null) {
				s += ", texture " + (g.texture != null ? g.texture.name : "none")
					+ ", colour (" + F(g.color.r) + ", " + F(g.color.g) + ", " + F(g.color.b) + ", " + F(g.color.a) + ")";
			}
			TextMesh t = go.GetComponent<TextMesh>();
			if (t != null) {
				s += ", text \"" + t.text + "\"";
			}
			WheelCollider wheel = go.GetComponent<WheelCollider>();
			if (wheel != null) {
				s += ", motor torque " + F(wheel.motorTorque);
			}
			if (go.audio != null) {
				s += ", playing " + (go.audio.isPlaying ? "yes" : "no");
			}
			Console.WriteLine(s);
		}

		/// <summary>
		/// The last frame's GUI labels and buttons.
		/// </summary>
		static void ShowGui()
		{
			foreach (GUI.Item item in GUI.Items) {
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} \"{1}\"{2} at ({3:0}, {4:0}, {5:0}, {6:0})", item.Kind, item.text,
					item.image != null ? " image " + item.image.name : "", item.rect.x, item.rect.y, item.rect.width, item.rect.height));
			}
		}

		static void ShowPrefs()
		{
			foreach (string key in PlayerPrefs.Keys) {
				Console.WriteLine(key + " = " + PlayerPrefs.Text(key));
			}
		}
	}
}
