/*
 * Toggles global audio when its GUI texture is clicked, but only while the menu state is "sett".
 * The static Sound flag starts from whether the volume is nonzero, and the texture changes only on
 * click.
 */
using UnityEngine;

public class Sound_RS : MonoBehaviour {
public Texture Sound_Off_Texture;
public Texture Sound_On_Texture;
public static bool Sound;
	// Use this for initialization
	void Start () {
		Sound = AudioListener.volume != 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		if(MenuGUI_FT.myScript.IamIn=="sett")
		{
				if(Sound)
				{
					Sound=false;
					guiTexture.texture=Sound_Off_Texture;
					AudioListener.volume=0;
			print("Sound Off");
				}
				else
				{
					Sound=true;
						guiTexture.texture=Sound_On_Texture;
					AudioListener.volume=1;
				print("Sound On");
				}
			
			}
		}
}
