// Stand-in of the Unity engine, for running the game's scripts without Unity.
// Textures and fonts carry only their name and size.

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}
