// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Preferences kept in memory; the host may load them from and save them to a text file (one "type<TAB>key<TAB>value" a line).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) {
			object v;
			return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static void SetInt(string key, int value) { prefs[key] = value; }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) {
			object v;
			return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}
		public static void SetString(string key, string value) { prefs[key] = value ?? ""; }

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }

		// Host side: if the file exists the prefs become its contents; Save() writes back to this path.
		public static void Load(string path) {
			file = path;
			if (!File.Exists(path)) return;
			prefs.Clear();
			foreach (string line in File.ReadAllLines(path)) {
				string[] f = line.Split('\t');
				if (f.Length != 3) continue;
				int i;
				string key = Unescape(f[1]);
				if (f[0] == "int" && int.TryParse(f[2], out i)) prefs[key] = i;
				else if (f[0] == "string") prefs[key] = Unescape(f[2]);
			}
		}

		public static void Save() {
			if (file == null) return;
			var sb = new StringBuilder();
			foreach (KeyValuePair<string, object> p in prefs)
				sb.Append(p.Value is int ? "int" : "string").Append('\t').Append(Escape(p.Key)).Append('\t')
					.Append(p.Value is int ? ((int)p.Value).ToString() : Escape((string)p.Value)).Append('\n');
			File.WriteAllText(file, sb.ToString());
		}

		// Host side: every key, and its value as text, for the host's prefs listing.
		public static IEnumerable<string> Keys { get { return prefs.Keys; } }
		public static string Text(string key) { return prefs[key].ToString(); }

		internal static void ResetState() {
			prefs.Clear();
			file = null;
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s) {
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					char n = s[++i];
					c = n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
