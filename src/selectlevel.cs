/*
 * Runs the level selection screen. Start slides the home button and title into place and sizes
 * them. Each click either returns to the menu through the home button or raycasts for a level
 * object, accepting level N only when at least N levels are unlocked in PlayerPrefs. Accepting a
 * level fills the static level name, goods count and time limit from the per-level tables, then
 * moves on to truck selection through the Loading scene. OnGUI draws next and previous arrows that
 * scroll the Bikes object sideways.
 */
using UnityEngine;


public class selectlevel : MonoBehaviour
{
	GUITexture dummymenu;

	public GameObject Bikes;
	/// <summary>
	/// Each table holds one entry per level, 15 in all, read at index CurrentLevelNew - 1.
	/// </summary>
	public static int[] maxgoods = {3,1,8,14,8,
		8,8,8,8,26,
		1,8,8,8,20};//mission and max, min and max goods
	
	public static int[] mingoods = {1,1,4,5,4,
		5,5,6,7,26,
		1,6,8,8,15};
	
	public static int[] MaximumTimeArray = {90,150,130,150,155,
		180,130,240,240,240,
		120,90,180,120,360};
	/// <summary>
	/// Keeps 120 until loadGame copies in the chosen level's limit.
	/// </summary>
	public static int MaximumTime = 120;

	private int clickCount;
	/// <summary>
	/// Read by selectedBikeData when a truck is chosen.
	/// </summary>
	public static string myLevelname;
	GUITexture home;

	GUITexture title;
	public string selectedCar;
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	/// <summary>
	/// Horizontal step, in world units, that each arrow press moves Bikes by.
	/// </summary>
	private int increase = 30;
	
	
	
	/// <summary>
	/// The next arrow shows only while clickCount is below totalBikes - 1, so presses stop raising
	/// clickCount at 7.
	/// </summary>
	int totalBikes = 8;
	
	public static int goodscount;
	
	public static int CurrentLevelNew = 1;
	float[] num = new float[5];
	/// <summary>
	/// GUITexture positions are in viewport space, so an x of -2 starts the home button off screen
	/// to the left before it slides in.
	/// </summary>
	Vector3  _inithomepos= new Vector3(-2,0.05f,1);
	Vector3 _homepos= new Vector3(0.08f,0.13f,1);
	Vector3  _inittitlepos= new Vector3(-1.5f,0.75f,0);
	Vector3 _titlepos= new Vector3(0.325f,0.73f,0);
	
	int[] numbers = { 1000,2000, 3000,4000,5000,6000,7000,8000,9000,10000,12000,15000,20000};
	

	
	void Awake () {
		// Runs before Start on every visit; seeds level 1 alone when no progress is saved, and
		// keeps saved progress for the level gates in MovementControl.
		if(!PlayerPrefs.HasKey(gameEnum.LevelsUnlocked)){
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
		}
	}
	
	void Start () {

		home  = GameObject.Find("home").guiTexture;
		home.transform.position= _inithomepos;
		// buttoncalculations must run right before each inset, because the divisors it sets are
		// shared and the title call overwrites them.
		guiControl.buttoncalculations(home.gameObject.guiTexture.pixelInset.width, 
		                              home.gameObject.guiTexture.pixelInset.height,1280f, 480);
		home.pixelInset = new Rect(0, 0, Screen.width/guiControl.widthDivisor,Screen.width/guiControl.heightDivisor);
		
		// The home button waits one second, then slides for half a second; the title slides at
		// once.
		iTween.MoveTo(home.gameObject,iTween.Hash("z",_homepos.z,"x",_homepos.x,"y",_homepos.y,"time",0.5f,"delay",1,"easetype", "easeOutQuint"));
		
		title  = GameObject.Find("title").guiTexture;
		title.transform.position=_inittitlepos;
		
		guiControl.buttoncalculations(title.gameObject.guiTexture.pixelInset.width, 
		                              title.gameObject.guiTexture.pixelInset.height,1280f, 480f);
		title.pixelInset = new Rect(0, 0, Screen.width/guiControl.widthDivisor,Screen.width/guiControl.heightDivisor);

		
		iTween.MoveTo(title.gameObject,iTween.Hash("z",_titlepos.z,"x",_titlepos.x,"y",_titlepos.y,"time",0.5f,"delay",0,"easetype", "easeOutQuint"));
		
		checklocks ();
		
	}

	void Update () {
		
		if (Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}
	}
	
	void loadGame(string levelName){
		myLevelname = levelName;
		print (goodscount+"=goods in ="+"current level is =="+CurrentLevelNew);
		
		
		// Level 3, for example, gives goodscount = maxgoods[2] = 8 and MaximumTime = 130. The
		// print above still shows the previous goodscount.
		goodscount = maxgoods [CurrentLevelNew - 1];
		MaximumTime= MaximumTimeArray [CurrentLevelNew - 1];
		
		print (goodscount+"==goodssssss");
		
		// Loading is sent to truck selection, which later loads myLevelname.
		Loading.levelName = "TruckSelection";
		Application.LoadLevel ("Loading");
	}
	
	
	void MovementControl(Vector2 position){
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(home.GetScreenRect().Contains(position)){
			Application.LoadLevel("menu");
			
		}
		
		// No distance limit is given, so the nearest hit at any range counts. With 5 levels
		// unlocked, level1 to level5 respond and level6 is ignored.
		if(Physics.Raycast(ray, out hit)){
			
			if(hit.transform.name=="level1"){
				CurrentLevelNew = 1;
				loadGame("LEVEL1");
			}
			
			if(hit.transform.name=="level2"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=2){
				CurrentLevelNew = 2;
				loadGame("LEVEL2");
			}
			
			if(hit.transform.name=="level3"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3){
				CurrentLevelNew = 3;
				loadGame("LEVEL3");
			}
			if(hit.transform.name=="level4"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=4){
				CurrentLevelNew = 4;
				loadGame("LEVEL4");
			}
			if(hit.transform.name=="level5"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=5){
				CurrentLevelNew = 5;
				loadGame("LEVEL5");
			}
			if(hit.transform.name=="level6"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6){
				CurrentLevelNew = 6;
				loadGame("LEVEL6");
			}
			if(hit.transform.name=="level7"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=7){
				CurrentLevelNew = 7;
				loadGame("LEVEL7");
			}
			if(hit.transform.name=="level8"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=8){
				CurrentLevelNew = 8;
				loadGame("LEVEL8");
			}
			if(hit.transform.name=="level9"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9){
				CurrentLevelNew = 9;
				loadGame("LEVEL9");
			}
			if(hit.transform.name=="level10"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10){
				CurrentLevelNew = 10;
				loadGame("LEVEL10");
			}
			if(hit.transform.name=="level11"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=11){
				CurrentLevelNew = 11;
				loadGame("LEVEL11");
			}
			if(hit.transform.name=="level12"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=12){
				CurrentLevelNew = 12;
				loadGame("LEVEL12");
			}
			if(hit.transform.name=="level13"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=13){
				CurrentLevelNew = 13;
				loadGame("LEVEL13");
			}
			
			if(hit.transform.name=="level14"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=14){
				CurrentLevelNew = 14;
				loadGame("LEVEL14");
			}
			
			if(hit.transform.name=="level15"&& PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=15){
				CurrentLevelNew = 15;
				loadGame("LEVEL15");
			}
			
			
			
			
		}
	}
	


	void checklocks(){
		GameObject L2 = GameObject.Find ("lock2");
		GameObject L3 = GameObject.Find ("lock3");
		GameObject L4 = GameObject.Find ("lock4");
		GameObject L5 = GameObject.Find ("lock5");
		GameObject L6 = GameObject.Find ("lock6");
		GameObject L7 = GameObject.Find ("lock7");
		GameObject L8 = GameObject.Find ("lock8");
		GameObject L9 = GameObject.Find ("lock9");
		GameObject L10 = GameObject.Find ("lock10");
		GameObject L11 = GameObject.Find ("lock11");
		GameObject L12 = GameObject.Find ("lock12");
		GameObject L13 = GameObject.Find ("lock13");
		GameObject L14 = GameObject.Find ("lock14");
		GameObject L15 = GameObject.Find ("lock15");
		
	}
	
	
	
	
	
	
	
	
	void OnGUI(){
		// .. for cars


		if (clickCount < totalBikes-1) {

			// A square button a seventh of screen width wide; on a 1280 by 720 screen it is 182
			// pixels, placed at x about 1085 and y 300.
			if (GUI.Button (new Rect (Screen.width/1.18f, Screen.height/2.4f, Screen.width/7, Screen.width/7), "", next)) {
					clickCount++;
					// At x 0 the count restarts at 1, so that press targets x -30; the next
					// targets -60.
					if (Bikes.transform.position.x == 0) {
							clickCount = 1;
					}
					if (Bikes.transform.position.x != -300) {
							iTween.MoveTo (Bikes, iTween.Hash ("x", clickCount * -increase, "time", 0.5f));
					} else {
					}
			}

		}
		
		if (clickCount > 0) {
			if (GUI.Button (new Rect (Screen.width / 40f, Screen.height/2.4f, Screen.width/7, Screen.width/7), "\t", prev)) {
					// Pressing while Bikes is at x 0 does nothing. When the count falls to 0 Bikes
					// returns to x 0; otherwise it moves 30 right from its current position, even
					// mid-tween.
					if (Bikes.transform.position.x != 0) {
							clickCount--;
							if (clickCount < 1) {
									iTween.MoveTo (Bikes, iTween.Hash ("x", clickCount * increase, "time", 0.5));
							} else {
									iTween.MoveTo (Bikes, iTween.Hash ("x", Bikes.transform.position.x + increase, "time", 0.5f));
							}
							
					} else {
					}
			}


		}




	}
	public GUIStyle prev;
	public GUIStyle next;
	public Color selectedOverColor;
}
