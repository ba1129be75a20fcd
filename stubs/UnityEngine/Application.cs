// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Application, Screen and Debug: scene loading requests, screen size and the log on standard output.
using System;

namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";

		// Done at the end of the frame; the last request of a frame wins.
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static float GetStreamProgressForLevel(string levelName) { return 1f; }
	}

	public static class Screen {
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 800;

		public static void SetResolution(int width, int height, bool fullscreen) {
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
	}
}
