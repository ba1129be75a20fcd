// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Assets registered by the host under a name; a registered GameObject leaves the scene and serves as a prefab.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Resources {
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path) {
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}

		// A GameObject is taken out of the scene with its children: no more messages, not found by Find, kept across scene loads.
		public static void Register(string name, Object asset) {
			assets[name] = asset;
			if (asset is GameObject) Engine.Detach((GameObject)asset);
		}

		internal static void ResetState() { assets.Clear(); }
	}
}
