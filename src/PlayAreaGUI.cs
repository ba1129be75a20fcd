/*
 * Sizes a GUITexture to the screen by scaling its texture against a 1280 by 800 design page; for
 * example, a 640-pixel-wide texture on a 1920-wide screen gets a 960-pixel-wide inset.
 */
using UnityEngine;
public class PlayAreaGUI : MonoBehaviour {
public GUITexture Texture_Park;
private float GUITextureHeight;
private float GUITextureWidth;
private string TextureSourePath;
private float GUIPageWidth=1280;
private float GUIPageHeight=800;
	
	void Start () {
	GuiTextureSizer(Texture_Park);
	}
	
/// <summary>
/// Gui texture sizer.
/// </summary>
public void GuiTextureSizer (GUITexture GUITextureName)
{
		GUITextureName.pixelInset = new Rect (0, 0, Screen.width * (GUITextureName.texture.width/ GUIPageWidth), Screen.height * (GUITextureName.texture.height / GUIPageHeight));
}
	void Update () {
	
	}
}
