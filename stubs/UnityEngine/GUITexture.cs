// Stand-in of the Unity engine, for running the game's scripts without Unity.
// GUI textures are not drawn; they keep their settings and their screen rectangle.

namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// Screen pixels, origin bottom-left: transform.position is in viewport units (0..1),
		// transform.localScale is a fraction of the screen, pixelInset is added in pixels.
		public Rect GetScreenRect()
		{
			float w = Screen.width, h = Screen.height;
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * w - s.x * w / 2f + pixelInset.x, p.y * h - s.y * h / 2f + pixelInset.y,
				s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}
	}
}
