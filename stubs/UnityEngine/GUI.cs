// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Immediate-mode GUI calls are recorded in GUI.Items instead of being drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public class Item
		{
			public string Kind;
			public Rect rect;
			public string text;
			public Texture image;
			public GUIStyle style;
		}

		// The calls of the last frame's OnGUI.
		public static List<Item> Items = new List<Item>();

		internal static void ResetState() { Items.Clear(); }

		static void Add(string kind, Rect rect, string text, Texture image, GUIStyle style)
		{
			Items.Add(new Item { Kind = kind, rect = rect, text = text, image = image, style = style });
		}

		// True when mouse button 0 was released this frame inside rect (top-left origin).
		static bool Clicked(Rect rect)
		{
			if (!Input.GetMouseButtonUp(0)) return false;
			Vector3 m = Input.mousePosition;
			return rect.Contains(new Vector2(m.x, Screen.height - m.y));
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Add("Button", position, text, style != null ? style.normal.background : null, style);
			return Clicked(position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Add("Button", position, null, image, style);
			return Clicked(position);
		}

		public static void Label(Rect position, string text, GUIStyle style) { Add("Label", position, text, null, style); }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
	}
}
