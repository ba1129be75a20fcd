/*
 * Runs the end-of-level screen: it either shows a rating popup first or opens the results panel at
 * once. The results panel turns the finish time into stars and points, adds the points to a stored
 * total, raises the unlocked-level count and vehicle flags, and keeps a best time for each level
 * in PlayerPrefs. It reads static state owned by other classes: the current level, the finish
 * time, the level tables in selectlevel and the button textures in GUI_LevelCmpltd.myScript.
 * Before a scene change it writes selectlevel and Loading statics so the next scene gets its level
 * setup. Input is polled from the mouse: a press plays a button's animation and sound, and a
 * release performs its action. LevelcompleteUIIn must run before the Next button acts, because it
 * is what fills nextlevel.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour 
{
	/// <summary>
	/// Copied from JControlledCar.currentlevel in LevelcompleteUIIn and raised by one in nextLevel;
	/// it stays 0 until the results panel has been opened.
	/// </summary>
	int nextlevel;
	
	public GameObject Sound_Btn;
	public GameObject Sound_Bg;
	
	public TextMesh yourTime;
	public TextMesh bestTime;
	
	public GameObject LevelCompleteUI;
	public GameObject RateMeUI;
	
	bool draw2Stars = false;
	bool draw3Stars = false;
	bool draw1Stars = false;

	/// <summary>
	/// Absolute finish time in seconds, compared against the star thresholds in showRating.
	/// </summary>
	float _totalSecs = 0;
	int Score;
	int goodsscore;
	
	/// <summary>
	/// Points for the star tier of the latest rated run: 5000, 3000 or 1000. Being static, it is
	/// shared by every instance and outlives a scene load.
	/// </summary>
	public static int levelscore;
	int timebonus;
	public string medalname;
	/// <summary>
	/// Set true when the results panel opens; nothing in this class sets it back to false.
	/// </summary>
	public static  bool levelcomplete = false; 
	/// <summary>
	/// unlocklevel is the level after the one just finished. It is compared with the stored
	/// unlocked count and drives the vehicle unlock thresholds.
	/// </summary>
	public static int unlocklevel,maxunlocked;

	bool rateUsclicked,mgamesclicked;
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install RateMeShow counts as
	/// not yet answered. The popup appears only after levels 3, 6 and 9, and only until its OK
	/// button is pressed once. While the popup is up, the results panel is not opened here;
	/// MovementControl opens it when the popup is dismissed.
	/// </summary>
	void Start () 
	{
		print("Level Completed ::  >>>> "+JControlledCar.currentlevel);
		
		if(PlayerPrefs.GetInt("RateMeShow")==0)
		{
			if(JControlledCar.currentlevel==3  || JControlledCar.currentlevel==6  || JControlledCar.currentlevel==9)
			{
				Debug.Log("Rate Me Popup");
				RateMeUI.SetActive(true);
			}
			else
			{
				LevelcompleteUIIn();
			}
		}
		else
		{
			LevelcompleteUIIn();
		}
		
	}
	/// <summary>
	/// Opens the results panel and does all bookkeeping for the run, in a fixed order.
	/// settingBestTimePrefs must seed the default best times before storeBestTime compares against
	/// them. This method can be reached from Start or, 0.4 s later, from either popup button.
	/// </summary>
	void LevelcompleteUIIn()
	{
		LevelCompleteUI.SetActive(true);
		
		settingBestTimePrefs ();
		
		levelcomplete = true;
		nextlevel =JControlledCar.currentlevel;
		// Example: finishing level 4 gives nextlevel 4 and unlocklevel 5.
		unlocklevel = nextlevel;
		unlocklevel ++;
		// Rates the run first, so levelscore holds this run's score when it is added.
		showRating();
		// Adds this run's points to the running total: a three-star run turns a stored 12000 into
		// 17000, plus whatever timebonus and goodsscore hold.
		PlayerPrefs.SetInt(gameEnum.Score, PlayerPrefs.GetInt(gameEnum.Score) + levelscore + timebonus+goodsscore);//Playerprefs related work
		
		
		// The stored unlocked count is only ever raised, so replaying an earlier level cannot
		// lower it: with 7 stored, finishing level 3 gives 4 and the 7 stays.
		if(unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocklevel);
		}
		
		// The vehicle checks are independent, so unlocks accumulate. Finishing level 6 gives
		// unlocklevel 7 and sets the flags for trucks 2, 3 and 4 in one pass. A flag already set
		// is simply written again with the same string "true".
		if(unlocklevel>=3)
		{
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
		}
		
		if(unlocklevel>=5)
		{
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
		}
		
		if(unlocklevel>=7)
		{
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
		}
		if(unlocklevel>=9)
		{
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
		}

		// Besides saving records, storeBestTime fills the yourTime and bestTime labels.
		storeBestTime ();
		// Invoke finds the method by its string name, so renaming LevelCompleteAd without changing
		// this string stops the call without any compile error.
		Invoke("LevelCompleteAd",1.6f);
	}
	void LevelCompleteAd()
	{
		// Skips the call when gameConfigs.mee is not set.
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
		}
	}
	/// <summary>
	/// Only the primary mouse button is read. Press and release go to separate handlers, so a
	/// button gives feedback on press and acts on release. If both happen in one frame, both
	/// handlers run, press first.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			MovementControlDown (Input.mousePosition);
		}
		if (Input.GetMouseButtonUp (0)) 
		{
			MovementControl (Input.mousePosition);
		}
	}
	/// <summary>
	/// Starts two iTween scale tweens on the texture's GameObject. The first goes linearly to XX,
	/// YY over 0.08 s. The second starts after 0.1 s and eases elastically to scale 0, 0 over 0.8
	/// s. Every caller here passes -0.02 on both axes.
	/// </summary>
	void clickAnim(GUITexture guiTxt,float XX,float YY)
	{
		iTween.ScaleTo(guiTxt.gameObject,iTween.Hash("x",XX,"y",YY,"time",.08,"delay",0,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(guiTxt.gameObject,iTween.Hash("x",0,"y",0,"time",.8,"delay",.1,"easetype",iTween.EaseType.easeOutElastic));
	}
	/// <summary>
	/// GetScreenRect and Input.mousePosition are both in screen pixels with the origin at
	/// bottom-left, so the point is tested directly. Each button is checked on its own rather than
	/// with else-if, so overlapping rects would all respond. Btn_Mg gets no press feedback; it acts
	/// only on release. Nothing reacts while the rating popup is active.
	/// </summary>
	void MovementControlDown(Vector2 position)
	{
		if(RateMeUI.activeInHierarchy==false)
		{
			//Home Btn ==>> GUI_LevelCmpltd.myScript.Btn_Home;
			if(GUI_LevelCmpltd.myScript.Btn_Home.GetScreenRect().Contains(new Vector2( position.x,position.y)))
			{
				clickAnim(GUI_LevelCmpltd.myScript.Btn_Home,-0.02f,-0.02f);
				Sound_Btn.audio.Play();
			}
			//Replay Btn ==>> GUI_LevelCmpltd.myScript.Btn_Replay;
			if(GUI_LevelCmpltd.myScript.Btn_Replay.GetScreenRect().Contains(new Vector2( position.x,position.y)))
			{
				clickAnim(GUI_LevelCmpltd.myScript.Btn_Replay,-0.02f,-0.02f);
				Sound_Btn.audio.Play();
			}
			//Next Btn ==>> GUI_LevelCmpltd.myScript.Btn_Next;
			if(GUI_LevelCmpltd.myScript.Btn_Next.GetScreenRect().Contains(new Vector2( position.x,position.y)))
			{
				clickAnim(GUI_LevelCmpltd.myScript.Btn_Next,-0.02f,-0.02f);
				Sound_Btn.audio.Play();
			}
			//Share Btn ==>> GUI_LevelCmpltd.myScript.Btn_Share;
			if(GUI_LevelCmpltd.myScript.Btn_Share.GetScreenRect().Contains(new Vector2( position.x,position.y)))
			{
				clickAnim(GUI_LevelCmpltd.myScript.Btn_Share,-0.02f,-0.02f);
				Sound_Btn.audio.Play();
			}
		}
	}
	/// <summary>
	/// With the popup hidden, Home, Replay and Next are delayed by one second through Invoke,
	/// leaving time for the press animation and sound. More-games and share run at once. With the
	/// popup visible, only its two buttons are tested.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if(RateMeUI.activeInHierarchy==false)
		{
			if(GUI_LevelCmpltd.myScript.Btn_Home.GetScreenRect().Contains(new Vector2( position.x,position.y)))
			{
				Invoke("homeFun",1);
			}

			if(GUI_LevelCmpltd.myScript.Btn_Replay.GetScreenRect().Contains(new Vector2( position.x,position.y)))
			{
				
				Invoke("resetBtn",1);
			}

			if(GUI_LevelCmpltd.myScript.Btn_Next.GetScreenRect().Contains(new Vector2( position.x,position.y)))
			{
				
				Invoke("nextLevel",1);
			}

			if(GUI_LevelCmpltd.myScript.Btn_Mg.GetScreenRect().Contains(new Vector2( position.x,position.y)))
			{
				GameConfigs2015.moreGames();
			}

			if(GUI_LevelCmpltd.myScript.Btn_Share.GetScreenRect().Contains(new Vector2( position.x,position.y)))
			{
				GameConfigs2015.shareNew();
			}
		}
		else
		{
			// Storing RateMeShow as 1 makes Start skip the popup on every later completion. The
			// results panel opens 0.4 s after the popup is hidden.
			if(RateMeUIScript.mee.Btn_Ok.GetScreenRect().Contains(new Vector2( position.x,position.y)))
			{
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trainrush&hl=en");
				PlayerPrefs.SetInt("RateMeShow",1);
				RateMeUI.SetActive(false);
				Invoke("LevelcompleteUIIn",0.4f);
			}
			// Closing does not store RateMeShow, so the popup comes back the next time level 3, 6
			// or 9 is finished.
			if(RateMeUIScript.mee.Btn_Close.GetScreenRect().Contains(new Vector2( position.x,position.y)))
			{
				RateMeUI.SetActive(false);
				Invoke("LevelcompleteUIIn",0.4f);
			}
		}

		
	}
	/// <summary>
	/// While selectlevel.CurrentLevelNew is below 12 it loads the next level; otherwise it returns
	/// to the menu. The level tables are zero-based and levels one-based, hence the -1. Example:
	/// after level 4, nextlevel becomes 5, maxgoods[4] and MaximumTimeArray[4] are read, and the
	/// name becomes "LEVEL5". This depends on nextlevel having been set in LevelcompleteUIIn.
	/// </summary>
	void nextLevel()
	{
		if (selectlevel.CurrentLevelNew < 12) 
		{
			nextlevel++;
			print(JControlledCar.currentlevel+"::==="+"LEVELCOMPLETE"+nextlevel);
			selectlevel.goodscount = selectlevel.maxgoods[nextlevel - 1];
			selectlevel.MaximumTime = selectlevel.MaximumTimeArray[nextlevel - 1];
			Loading.levelName = "LEVEL"+nextlevel;
			selectlevel.CurrentLevelNew = nextlevel;
			selectlevel.myLevelname = Loading.levelName;
			// The Loading scene is loaded rather than the level itself. Loading.levelName, set
			// just above, carries the target level name there.
			Application.LoadLevel("Loading");
		} 
		else 
		{
			Application.LoadLevel ("Menu_TrainSim");
		}
	}
	void homeFun()
	{
		Application.LoadLevel("Menu_TrainSim");
	}
	/// <summary>
	/// Reloads the current level with its goods count and time limit taken back from the tables.
	/// The table row comes from selectlevel.CurrentLevelNew, while the scene name comes from
	/// JControlledCar.currentlevel.
	/// </summary>
	void resetBtn()
	{
		selectlevel.goodscount = selectlevel.maxgoods[selectlevel.CurrentLevelNew-1];
		selectlevel.MaximumTime = selectlevel.MaximumTimeArray[selectlevel.CurrentLevelNew-1];
		Loading.levelName="LEVEL"+JControlledCar.currentlevel;
		Application.LoadLevel("Loading");
	}
	/// <summary>
	/// Each branch compares the run time from newsmoothfollow against that level's stored best. A
	/// run is saved as the new best if it has the same minutes and no more seconds, or if it has
	/// fewer minutes. Example: the stored default is 100:600, so a 2:45 run saves 2 and 45. A later
	/// 2:30 passes the equal-minutes test and saves 2 and 30. A 3:10 passes neither test. If the
	/// level matches no branch, nothing is saved and the labels keep their text.
	/// </summary>
	void storeBestTime()
	{
		if(selectlevel.CurrentLevelNew == 1)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel1Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel1Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel1Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel1Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel1Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel1Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel1Sec, newsmoothfollow.displaySeconds);
			}
			// The {0:00} format pads to two digits, so 2 minutes 5 seconds shows as 02:05. The
			// best time is read back after any update, so a new record shows immediately.
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
            bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel1Min), PlayerPrefs.GetInt(gameEnum.bestLevel1Sec));
		}
		else if(JControlledCar.currentlevel == 2)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel2Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel2Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel2Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel2Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel2Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel2Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel2Sec, newsmoothfollow.displaySeconds);
			}
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
			bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel2Min), PlayerPrefs.GetInt(gameEnum.bestLevel2Sec));
		}
		else if(JControlledCar.currentlevel == 3)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel3Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel3Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel3Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel3Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel3Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel3Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel3Sec, newsmoothfollow.displaySeconds);
			}
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
			bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel3Min), PlayerPrefs.GetInt(gameEnum.bestLevel3Sec));
		}
		else if(JControlledCar.currentlevel == 4)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel4Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel4Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel4Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel4Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel4Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel4Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel4Sec, newsmoothfollow.displaySeconds);
			}
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
			bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel4Min), PlayerPrefs.GetInt(gameEnum.bestLevel4Sec));
		}
		else if(JControlledCar.currentlevel == 5)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel5Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel5Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel5Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel5Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel5Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel5Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel5Sec, newsmoothfollow.displaySeconds);
			}
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
			bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel5Min), PlayerPrefs.GetInt(gameEnum.bestLevel5Sec));
		}
		else if(JControlledCar.currentlevel == 6)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel6Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel6Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel6Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel6Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel6Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel6Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel6Sec, newsmoothfollow.displaySeconds);
			}
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
			bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel6Min), PlayerPrefs.GetInt(gameEnum.bestLevel6Sec));
		}
		else if(JControlledCar.currentlevel == 7)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel7Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel7Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel7Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel7Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel7Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel7Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel7Sec, newsmoothfollow.displaySeconds);
			}
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
			bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel7Min), PlayerPrefs.GetInt(gameEnum.bestLevel7Sec));
		}
		else if(JControlledCar.currentlevel == 8)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel8Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel8Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel8Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel8Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel8Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel8Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel8Sec, newsmoothfollow.displaySeconds);
			}
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
            bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel8Min), PlayerPrefs.GetInt(gameEnum.bestLevel8Sec));
		}
		else if(JControlledCar.currentlevel == 9)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel9Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel9Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel9Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel9Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel9Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel9Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel9Sec, newsmoothfollow.displaySeconds);
			}
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
            bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel9Min), PlayerPrefs.GetInt(gameEnum.bestLevel9Sec));
		}
		else if(JControlledCar.currentlevel == 10)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel10Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel10Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel10Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel10Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel10Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel10Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel10Sec, newsmoothfollow.displaySeconds);
			}
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
			bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel10Min), PlayerPrefs.GetInt(gameEnum.bestLevel10Sec));
		}
		else if(JControlledCar.currentlevel == 11)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel11Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel11Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel11Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel11Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel11Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel11Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel11Sec, newsmoothfollow.displaySeconds);
			}
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
			bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel11Min), PlayerPrefs.GetInt(gameEnum.bestLevel11Sec));
		}
		else if(JControlledCar.currentlevel == 12)
		{
			//checking seconds only
			if(newsmoothfollow.displayMinutes==PlayerPrefs.GetInt(gameEnum.bestLevel12Min) && newsmoothfollow.displaySeconds <= PlayerPrefs.GetInt(gameEnum.bestLevel12Sec))
			{
				PlayerPrefs.SetInt(gameEnum.bestLevel12Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel12Sec, newsmoothfollow.displaySeconds);
				print("new minutes and seconds record");
			}
			//cking minutes only
			if(newsmoothfollow.displayMinutes < PlayerPrefs.GetInt(gameEnum.bestLevel12Min))
			{
				print("new minutes record");
				PlayerPrefs.SetInt(gameEnum.bestLevel12Min,newsmoothfollow.displayMinutes);
				PlayerPrefs.SetInt(gameEnum.bestLevel12Sec, newsmoothfollow.displaySeconds);
			}
			yourTime.text = string.Format("{0:00}:{1:00}", newsmoothfollow.displayMinutes, newsmoothfollow.displaySeconds);
			bestTime.text = string.Format("{0:00}:{1:00}", PlayerPrefs.GetInt(gameEnum.bestLevel12Min), PlayerPrefs.GetInt(gameEnum.bestLevel12Sec));
		}
		
	}
	/// <summary>
	/// Thresholds on the absolute finish time: below 120 s gives three stars and 5000 points. From
	/// 120 s up to but not including 180 s gives two stars and 3000. From 180 s on gives one star
	/// and 1000. Example: 150 s falls in the middle tier, so it shows two stars and sets levelscore
	/// to 3000. Mathf.Abs makes a negative timer value rate by its magnitude.
	/// </summary>
	void showRating()
	{
		_totalSecs = Mathf.Abs(JControlledCar.timeseconds);

		if (_totalSecs < 120)
		{
			//check 3 star
			GUI_LevelCmpltd.myScript.Star3Tweeen();
			print("SHOW 3 STARS");
			draw3Stars = true;
			
			levelscore = 5000;
		}else if ( _totalSecs >= 120 && _totalSecs < 180)
		{
			print("SHOW 2 STARS");
			GUI_LevelCmpltd.myScript.Star2Tweeen();
			draw2Stars = true;
			
			levelscore = 3000;
		}else
		{
			print("SHOW 1 STARS");
			GUI_LevelCmpltd.myScript.Star1Tweeen();
			//check 1 star
			print("GREAT.....SHOW 5 STARS");
			levelscore = 1000;
			draw1Stars = true;
		}
		
	}
	/// <summary>
	/// Writes a default only where a key is missing, so saved records are never overwritten. The
	/// defaults are 100 minutes and 600 seconds, above any ordinary run, so a level's first finish
	/// always saves as a record. Without them GetInt would return 0, and the fewer-minutes test in
	/// storeBestTime could never pass.
	/// </summary>
	void settingBestTimePrefs ()
	{
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel1Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel1Min, 100);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel2Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel2Min, 100);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel3Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel3Min, 100);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel4Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel4Min, 100);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel5Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel5Min, 100);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel6Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel6Min, 100);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel7Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel7Min, 100);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel8Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel8Min, 100);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel9Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel9Min, 100);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel10Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel10Min, 100);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel11Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel11Min, 100);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel12Min))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel12Min, 100);
		}
		// Second set of defaults: the seconds half of each level's best time, used in the
		// equal-minutes comparison.
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel1Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel1Sec, 600);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel2Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel2Sec, 600);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel3Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel3Sec, 600);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel4Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel4Sec, 600);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel5Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel5Sec, 600);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel6Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel6Sec, 600);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel7Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel7Sec, 600);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel8Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel8Sec, 600);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel9Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel9Sec, 600);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel10Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel10Sec, 600);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel11Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel11Sec, 600);
		}
		if (!PlayerPrefs.HasKey(gameEnum.bestLevel12Sec))
		{
			PlayerPrefs.SetInt (gameEnum.bestLevel12Sec, 600);
		}
	}
}
