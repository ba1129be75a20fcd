/*
 * Plays the entrance animation of the level-complete screen. When the component starts, it
 * registers itself as the shared instance. It then staggers scale and fade tweens over the title
 * and buttons, and hides the next-level button from level 12 onward. The star methods are public
 * and cumulative, so the caller picks one of them to reveal one, two or three stars, and each
 * continues the same 0.2-second stagger after the buttons.
 */
using UnityEngine;

public class GUI_LevelCmpltd : MonoBehaviour {

public GUITexture Ttle_LvlCmplt;
public GUITexture Btn_Home;
public GUITexture Btn_Next;
public GUITexture Btn_Replay;
public GUITexture Btn_Mg;
public GUITexture Btn_Share;
public GUITexture Lable_Score;
public GUITexture Bg;
public GUITexture Star1;
public GUITexture Star2;
public GUITexture Star3;
/// <summary>
/// Backing field for myScript; it stays null until Start runs or the getter first finds an
/// instance.
/// </summary>
private static GUI_LevelCmpltd _instance = null;
	/// <summary>
	/// Lazy accessor: the first read searches the scene with FindObjectOfType and caches the
	/// result, so it stays null if no such component exists; the setter overwrites the cache.
	/// </summary>
	public static GUI_LevelCmpltd myScript
	{
		get{
			if(_instance == null )
			{
				_instance = FindObjectOfType(typeof(GUI_LevelCmpltd)) as GUI_LevelCmpltd;
			
			}
		
			return _instance;
		}
	
		set{
		
			_instance = value;
		}
	}
	// Use this for initialization
	void Start () {
	// Assigning here means later reads skip the scene search.
	myScript=this;
	    LvlCmplt_Tween();
	}
	
	// Update is called once per frame
	void Update () {

	}
	void LvlCmplt_Tween()
	{
		// A CurrentLevelNew of 12 or more hides the Next button; lower values leave it as set in
		// the scene.
		if(selectlevel.CurrentLevelNew<12)
		{
		}
		else
		{
			Btn_Next.gameObject.SetActive(false);
		}
	 // Each element scales to zero with an elastic ease over 1 second and fades to half alpha over
	 // 0.5 seconds. The fade starts 0.2 seconds before its scale, and each following element adds
	 // 0.2 seconds: title 0.2, Home 0.4, Mg 0.6, Replay 0.8, Next 1.0, Share 1.2.
	 iTween.ScaleTo(Ttle_LvlCmplt.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",0.2f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Ttle_LvlCmplt.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",0, "easetype", "easeincubic"));	
	
	 iTween.ScaleTo(Btn_Home.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",0.4f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Btn_Home.gameObject, iTween.Hash ("alpha",  0.5, "time", 0.5, "delay",0.2, "easetype", "easeincubic"));
		
	 iTween.ScaleTo(Btn_Mg.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",0.6f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Btn_Mg.gameObject, iTween.Hash ("alpha",  0.5, "time", 0.5, "delay",0.4, "easetype", "easeincubic"));
		
	 iTween.ScaleTo(Btn_Replay.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",0.8f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Btn_Replay.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",0.6, "easetype", "easeincubic"));	

	 iTween.ScaleTo(Btn_Next.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Btn_Next.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",0.8, "easetype", "easeincubic"));
		
	 iTween.ScaleTo(Btn_Share.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1.2f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Btn_Share.gameObject, iTween.Hash ("alpha",0.5, "time", 0.5, "delay",1, "easetype", "easeincubic"));
	}
	/// <summary>
	/// Star 1 starts at 1.4 seconds, one 0.2-second step after Share.
	/// </summary>
	public void Star1Tweeen()
	{
	 iTween.ScaleTo(Star1.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1.4f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Star1.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",1.2, "easetype", "easeincubic"));
	}
	public void Star2Tweeen()
	{
	 // Star1 is tweened again with the same timing, so this method on its own reveals both the
	 // first and second stars.
	 iTween.ScaleTo(Star1.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1.4f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Star1.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",1.2, "easetype", "easeincubic"));	
		
	 iTween.ScaleTo(Star2.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1.6f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Star2.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",1.4, "easetype", "easeincubic"));	
	}
	public void Star3Tweeen()
	{
	 // Repeats stars 1 and 2 at 1.4 and 1.6 seconds and adds star 3 at 1.8.
	 iTween.ScaleTo(Star1.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1.4f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Star1.gameObject, iTween.Hash ("alpha", 0.5, "time", 0.5, "delay",1.2, "easetype", "easeincubic"));	
		
	 iTween.ScaleTo(Star2.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1.6f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Star2.gameObject, iTween.Hash ("alpha",0.5, "time", 0.5, "delay",1.4, "easetype", "easeincubic"));
		
	 iTween.ScaleTo(Star3.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 1, "delay",1.8f, "easetype", iTween.EaseType.easeOutElastic));
   	 iTween.FadeTo(Star3.gameObject, iTween.Hash ("alpha",  0.5, "time", 0.5, "delay",1.6, "easetype", "easeincubic"));
	}
}
