/*
 * Runs the pause menu. Start shows a random fact image and matches the sound button to the current
 * volume. After that, each left-button press is hit-tested against every button rectangle in
 * screen space. Close hides the menu and resumes play, Home and Replay load a scene, the sound
 * button toggles volume, and Mg calls the more-games hook. The sound button's texture serves as
 * the stored sound state: Close, Home and Replay set AudioListener.volume from it and reset
 * Time.timeScale to 1.
 */
using UnityEngine;

public class GUI_Pause : MonoBehaviour {
/// <summary>
/// Assigned in Start, so it is null until this component has started.
/// </summary>
public static GUI_Pause myScript;
public GUITexture Ttl_Pause;
public GUITexture Panel_Pause;
public GUITexture Btn_Sound;
public GUITexture Btn_Close;
public GUITexture Btn_Mg;
public GUITexture Btn_Home;
public GUITexture Btn_Reply;
public Texture Sound_OnTex;
public Texture Sound_OffTex;
public GUITexture Fact;
public Texture[] Facts;
/// <summary>
/// Index into Facts. Random.Range with int bounds excludes 15, so the index runs from 0 to 14 and
/// Facts needs at least 15 entries.
/// </summary>
public int FactCount;
private float GUIPageWidth=1280;
private float GUIPageHeight=800;
	
	void Start () {
		myScript=this;

		FactCount=Random.Range(0, 15);

	Fact.guiTexture.texture=Facts[FactCount];
		// Only exact volumes of 0 and 1 change the texture; any other volume keeps the texture set
		// in the editor.
		if(AudioListener.volume==0)
		{
			Btn_Sound.guiTexture.texture=Sound_OffTex;
		}
		if(AudioListener.volume==1)
		{
			Btn_Sound.guiTexture.texture=Sound_OnTex;
		}
	
	}
private void GuiTextureSizer(GUITexture GUITextureName)
{
	}
	
	void Update () 
	{
	
   		// Reacts on press, not release; the mouse position is in screen pixels, which matches
   		// GetScreenRect.
   		if (Input.GetMouseButtonDown (0)) 
		{
			MovementControl (Input.mousePosition);
		}
		
		if (Input.GetMouseButtonUp (0)) {
		}
	}
	void clickAnim( GUITexture guiTxt , float XX , float YY)
	{
		  // A quick linear scale to XX, YY over 0.08 seconds, then an elastic return to zero that
		  // starts 0.1 seconds in.
		  iTween.ScaleTo(guiTxt.gameObject,iTween.Hash ("x", XX,"y",YY,"time", 0.08f,"delay", 0,"easetype", iTween.EaseType.linear));
		  iTween.ScaleTo(guiTxt.gameObject,iTween.Hash ("x", 0,"y",0,"time", 0.8f,"delay", 0.1f,"easetype", iTween.EaseType.easeOutElastic));
	}
	/// <summary>
	/// Tests each button on its own, so a point inside overlapping rectangles triggers all of them.
	/// Each hit plays the object named ButtonSound, which must exist in the scene, or Find returns
	/// null and the call throws.
	/// </summary>
	void MovementControl (Vector2 position)
	{
		//Close Pause
		if (Btn_Close.GetScreenRect ().Contains (position))		
		{
			print("Close Button Pressed");
			Btn_CloseFun();
			GameObject.Find("ButtonSound").gameObject.audio.Play();
		}
		
		//Go To Menu
		if (Btn_Home.GetScreenRect ().Contains (position))		
		{
			print("Btn_Home Button Pressed");
			Invoke("Btn_HomeFun",0.5f);
			Btn_HomeFun();
			GameObject.Find("ButtonSound").gameObject.audio.Play();
		}
		//Sound In Pause 
		if(Btn_Sound.GetScreenRect().Contains(position))
		{
			print("Sound Button Pressed");
			Btn_SoundFun();
			GameObject.Find("ButtonSound").gameObject.audio.Play();
		}
		//Go To more Game
		if (Btn_Mg.GetScreenRect ().Contains (position))		
		{
			GameConfigs2015.moreGames();
			GameObject.Find("ButtonSound").gameObject.audio.Play();
		}
		//Reload Level
		if(Btn_Reply.GetScreenRect().Contains(position))
		{
			print("Reload Button Pressed");
			Btn_ReplyFun();
			GameObject.Find("ButtonSound").gameObject.audio.Play();
		}
	}
	void Btn_CloseFun()
	{
		print("Close Button Pressed222222222");
					// Deactivating this object stops its Update, so no clicks are handled until
					// the menu is shown again.
					gameObject.SetActive(false);
					Time.timeScale=1;
		 // Picks a fresh fact now so the image is already set the next time the menu opens.
		 FactCount=Random.Range(0, 15);
			Fact.guiTexture.texture=Facts[FactCount];
	
		JControlledCar.Is_PlayGUI=true;	
		JControlledCar.ispaused=false;
	
					// The button texture, not MenuGUI_FT.Sound, decides the volume.
					if(Btn_Sound.guiTexture.texture==Sound_OffTex)
					{
						AudioListener.volume=0;
					}
					else
					{
						AudioListener.volume=1;
					}
	}
	void Btn_HomeFun()
	{
		if(Btn_Sound.guiTexture.texture==Sound_OffTex)
					{
						AudioListener.volume=0;
					}
					else
					{
						AudioListener.volume=1;
					}
					// timeScale keeps its value across scene loads, so it is reset before leaving
					// a paused scene.
					Time.timeScale=1;
					Application.LoadLevel("Menu_TrainSim");
	}
	void Btn_SoundFun()
	{
		
					// Flips the shared MenuGUI_FT.Sound flag and keeps the button texture and the
					// volume in step with it.
					if(MenuGUI_FT.Sound)
					{
						MenuGUI_FT.Sound=false;
						Btn_Sound.guiTexture.texture=Sound_OffTex;
						AudioListener.volume=0;
						print("Sound Off");
					}
					else
					{
						MenuGUI_FT.Sound=true;
					
						Btn_Sound.guiTexture.texture=Sound_OnTex;
						AudioListener.volume=1;
						print("Sound On");
					}
	
	}
	void Btn_ReplyFun()
	{
					if(Btn_Sound.guiTexture.texture==Sound_OffTex)
					{
						AudioListener.volume=0;
					}
					else
					{
						AudioListener.volume=1;
					}
					Time.timeScale=1;
					// Reloads the level whose name selectlevel.myLevelname holds.
					Application.LoadLevel(selectlevel.myLevelname);
	}
	
	public void pauseAnimation()
	{
		print("hiiiiiiiiiiiiiii1");
 // Fades begin 0.2 seconds before each scale, and delays rise in 0.2-second steps from 0.6; Mg and
 // Close share 1.6 and appear together.
 iTween.ScaleTo(Ttl_Pause.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",0.6, "easetype", iTween.EaseType.easeOutElastic));
   		iTween.FadeTo(Ttl_Pause.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",0.4, "easetype", "easeincubic"));	
		
		 iTween.ScaleTo(Panel_Pause.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",0.8f, "easetype", iTween.EaseType.easeOutElastic));
 		 iTween.FadeTo(Panel_Pause.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",0.6f, "easetype", "easeincubic"));
		
		 iTween.ScaleTo(Btn_Reply.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1f, "easetype", iTween.EaseType.easeOutElastic));
  		 iTween.FadeTo(Btn_Reply.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",0.8, "easetype", "easeincubic"));	

		 iTween.ScaleTo(Btn_Home.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1.2, "easetype", iTween.EaseType.easeOutElastic));
   		 iTween.FadeTo(Btn_Home.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",1, "easetype", "easeincubic"));
		
		 iTween.ScaleTo(Btn_Sound.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1.4, "easetype", iTween.EaseType.easeOutElastic));
   		 iTween.FadeTo(Btn_Sound.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",1.2, "easetype", "easeincubic"));
		
		 iTween.ScaleTo(Btn_Mg.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1.6, "easetype", iTween.EaseType.easeOutElastic));
   		 iTween.FadeTo(Btn_Mg.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",1.4, "easetype", "easeincubic"));
		
		 iTween.ScaleTo(Btn_Close.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1.6, "easetype", iTween.EaseType.easeOutElastic));
   		 iTween.FadeTo(Btn_Close.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",1.4, "easetype", "easeincubic"));
		
		print("hiiiiiiiiiiiiiii2");
	}
}
