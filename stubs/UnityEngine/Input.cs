// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Input is set by the host; pressed/released edges are worked out at the start of each frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		static readonly bool[] buttons = new bool[7], wasHeld = new bool[7], down = new bool[7], up = new bool[7];
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), wasKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static Vector3 mouse;
		static Touch[] touchList = new Touch[0];

		// ---- host side

		public static void SetMouseButton(int button, bool held) { buttons[button] = held; }
		public static void SetMousePosition(Vector3 p) { mouse = p; }

		public static void SetKey(KeyCode key, bool held) {
			if (held) keys.Add(key);
			else keys.Remove(key);
		}

		// Kept until set again.
		public static void SetTouches(params Touch[] touches) { touchList = (Touch[])touches.Clone(); }

		internal static void NewFrame() {
			for (int i = 0; i < buttons.Length; i++) {
				down[i] = buttons[i] && !wasHeld[i];
				up[i] = !buttons[i] && wasHeld[i];
				wasHeld[i] = buttons[i];
			}
			keysDown.Clear();
			foreach (KeyCode k in keys) if (!wasKeys.Contains(k)) keysDown.Add(k);
			wasKeys.Clear();
			wasKeys.UnionWith(keys);
		}

		internal static void ResetState() {
			Array.Clear(buttons);
			Array.Clear(wasHeld);
			Array.Clear(down);
			Array.Clear(up);
			keys.Clear();
			wasKeys.Clear();
			keysDown.Clear();
			mouse = Vector3.zero;
			touchList = new Touch[0];
			multiTouchEnabled = true;
		}

		// ---- script side

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Unity knows many more key names, such as "space"; here only single letters and the names
		/// below resolve, and any other name throws.
		/// </summary>
		public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }

		// No joystick or axis device here: every axis rests at 0.
		public static float GetAxis(string axisName) { return 0f; }

		public static bool multiTouchEnabled { get; set; } = true;
		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		static readonly Dictionary<string, KeyCode> names = new Dictionary<string, KeyCode> {
			{ "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }, { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow },
			{ "page up", KeyCode.PageUp }, { "page down", KeyCode.PageDown },
		};

		// Unity's key names: "a".."z", "up", "page up", ...
		static KeyCode KeyFromName(string name) {
			KeyCode k;
			if (name.Length == 1 && name[0] >= 'a' && name[0] <= 'z') return KeyCode.A + (name[0] - 'a');
			if (names.TryGetValue(name, out k)) return k;
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
	}

	/// <summary>
	/// Only a few of Unity's key codes are named, each with the number Unity gives it.
	/// </summary>
	public enum KeyCode {
		A = 97, G = 103, R = 114, S, T, W = 119,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		PageUp = 280, PageDown = 281,
	}

	public enum TouchPhase {
		Began, Moved, Stationary, Ended, Canceled
	}

	/// <summary>
	/// Only four of Unity's Touch properties are here; tapCount, deltaTime and the pressure ones
	/// are left out.
	/// </summary>
	public struct Touch {
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}
}
