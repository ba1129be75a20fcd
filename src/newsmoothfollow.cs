/*
 * Spawns the chosen truck prefab at the Playerpos object, moves this camera after it and draws an
 * elapsed-time label. Start prepares what Update and OnGUI rely on: the timer patch, the spawned
 * truck, the Player1 target and the font. Each Update copies the camera mode from
 * JControlledCar.camview and runs aboutCamera while the selected truck's clone is active. OnGUI
 * starts counting on the first frame JControlledCar.started is true, keeping timer values in
 * public static fields.
 */
using UnityEngine;
using System.Collections;

public class newsmoothfollow : MonoBehaviour {
	public GameObject HelpTextNew;
    
	public float heightDamping ;
    public float rotationDamping ;
	 
	public static int totalLoadCount;
	
    public static newsmoothfollow myScript ;
	public Transform Player1 ;
	
	public Vector3 relCameraPos;
	
	float relCameraPosMag ;
	
	Vector3 newPos;
	
	private int camviewvalue;
	
	public  Vector3 camview1;
	
	
	private Vector3 driverposition;
	
	private Vector3 levelCompletePosition;
	private Quaternion driverot;
	private Quaternion levelCompleteRotation;
	
	GUITexture drivertex;
	
	GameObject truck;
	public static string selectedtruck;
	
	GameObject playerpos;
	void Start()
	{
		// Both inset sides come from Screen.width and divisors that guiControl works out from the
		// patch's own inset and a 1280 by 480 page; the patch stays hidden until Update sees the
		// car started.
		timepatch=GameObject.Find("timerpatch").guiTexture;
		guiControl.buttoncalculations(timepatch.gameObject.guiTexture.pixelInset.width, timepatch.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		timepatch.pixelInset = new Rect(0, 0, Screen.width/guiControl.widthDivisor, Screen.width/guiControl.heightDivisor);
		
		timepatch.gameObject.SetActive(false);
		
		
		camviewvalue= 1;
		
		// smooth1 stays at 2 for the first half second, then becomes 6.
		StartCoroutine(wait(0.5f));
		JControlledCar.started = false;
		
		ResetTimer();
		
		playerpos = GameObject.Find("Playerpos");
		selectedtruck = selectedBikeData.selectedbike;
	// Falls back to truck5 when no truck was chosen, and records it as the choice that Update and
	// the car read; the resource of that name must exist for Instantiate to return an object.
	if(selectedtruck==null)
	{
		selectedtruck = "truck5";
		selectedBikeData.selectedbike = selectedtruck;
	}	
	truck = Instantiate(Resources.Load(selectedtruck), playerpos.transform.position, playerpos.transform.rotation) as GameObject;
		
		// The follow target is looked up by the name truck, not taken from the spawned clone, so
		// an active object with that exact name must exist.
		Player1 = GameObject.Find("truck").transform;
		
		myFont = (Font)Resources.Load("Allstar4");
		
		initTime = selectlevel.MaximumTime;
		
        if (selectlevel.CurrentLevelNew == 1)
        {
            // The help text shows once: the first level-one run stores the key in PlayerPrefs and
            // hides the text after 4 seconds, later runs hide it at once.
            if (!PlayerPrefs.HasKey(gameEnum.HelpText))
            {
                PlayerPrefs.SetString(gameEnum.HelpText, "false");
                
                Invoke("HelpDisable", 4);
            }
            else
            {
                HelpTextNew.gameObject.SetActive(false);
            }
            
        }
        
	}
	
	void HelpDisable()
	{
        HelpTextNew.gameObject.SetActive(false);
	}
	
	
	IEnumerator wait(float sec)
	{
		smooth1 = 2f;
		yield return new WaitForSeconds(sec);
		smooth1 = 6;
		
		
		if (JControlledCar.currentlevel == 1)
		{
		}
	}
	
	public void waitToRemoveHelp()
	{
		if (JControlledCar.currentlevel == 1)
		{
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(JControlledCar.started)
		{
			timepatch.gameObject.SetActive(true);
		}
		
		camviewvalue = JControlledCar.camview;
		
		// Instantiated objects get a (Clone) suffix, so each branch looks up the spawned copy of
		// the selected truck; a name outside truck1 to truck5 leaves the camera where it is.
		if(selectedBikeData.selectedbike=="truck1")
		{
			if( GameObject.Find("truck1(Clone)").gameObject.activeInHierarchy){
				aboutCamera();
			}
		 
		}else  if(selectedBikeData.selectedbike=="truck2")
		{
			if( GameObject.Find("truck2(Clone)").gameObject.activeInHierarchy){
				aboutCamera();
			}
		 
		}else  if(selectedBikeData.selectedbike=="truck3")
		{
			if( GameObject.Find("truck3(Clone)").gameObject.activeInHierarchy){
				aboutCamera();
			}
		 
		}
		else  if(selectedBikeData.selectedbike=="truck4")
		{
			if( GameObject.Find("truck4(Clone)").gameObject.activeInHierarchy){
				aboutCamera();
			}
		 
		}else  if(selectedBikeData.selectedbike=="truck5")
		{
			if( GameObject.Find("truck5(Clone)").gameObject.activeInHierarchy){
				aboutCamera();
			}
		 
		}	
		
		
		// ViewingPosCheck returns true for every point, so the loop stops at the first one and
		// newPos ends as Player1.position + relCameraPos.
		Vector3 standardPos = Player1.position+relCameraPos;
		Vector3 abovePos = Player1.position + Vector3.up * relCameraPosMag;
		Vector3[] checkPoints = new Vector3[5];
		checkPoints[0] = standardPos;
		checkPoints[1] = Vector3.Lerp(standardPos, abovePos, 0.25f);
		checkPoints[2] = Vector3.Lerp(standardPos, abovePos, 0.5f);
		checkPoints[3] = Vector3.Lerp(standardPos, abovePos, 0.75f);
		checkPoints[4] = abovePos;
		
		for (int i = 0; i < checkPoints.Length; i++)
		{
			if (ViewingPosCheck(checkPoints[i]))
				break;
		}

	}///// Update
	
	 /// <summary>
	 /// WaitForSeconds counts scaled time, so at half speed a sec of 1 lasts about 2 real seconds
	 /// before normal speed returns.
	 /// </summary>
	 IEnumerator waitforslow(float sec)
	 {
		 Time.timeScale = 0.5f;
		 yield return new WaitForSeconds(sec);
		 Time.timeScale = 1;
	 }
	
	
	/// <summary>
	/// Mode 1 closes 2 * deltaTime of the gap each frame, about 3 percent at 60 frames per second,
	/// then aims at the truck; mode 2 snaps to driverposition, mode 4 eases to the level-complete
	/// camera, any other value to the top view.
	/// </summary>
	void aboutCamera()
	{
		if(camviewvalue==1){
			
			transform.position = Vector3.Lerp(transform.position,JControlledCar.CubeCamara.transform.position,2*Time.deltaTime);
			transform.LookAt(Player1.transform);
			
		}
		else if(camviewvalue==2){
			print("driver viewwww");
			Cam();
			camview1 = driverposition;
			transform.position = driverposition;
            camera.fieldOfView = 60;
		}else if(camviewvalue==4){
			print("Should Work");
			
			transform.position = Vector3.Lerp(transform.position,JControlledCar.levelCompleteCamera.transform.position,3*Time.deltaTime);
			transform.LookAt(Player1.transform);
		}
		else{
			transform.position = Vector3.Lerp(transform.position,JControlledCar.topviewcamera.transform.position,3*Time.deltaTime);
			transform.LookAt(Player1.transform );
		}
	}
	
	
	 bool  ViewingPosCheck (Vector3 checkPos) {
        newPos = checkPos;
			 return true;
    }
	void SmoothLookAt () {
    }
  
	
	public static bool isnotReset = true;
	
	
	float initTime = 120;

	// this GUIStyle for the display font
	GUIStyle myStyle = new GUIStyle();
	
	// this variable will store a decent font
	Font myFont;

	public float angle = 0.0f;
	
	private float distance = 21.0f;
	private float height  = 16.0f;
	
	public float smooth1 = 6.0f;
	
	
	GUITexture timepatch;
	
	newsmoothfollow script;
	
	// here we will store the start time of the timer
	public static float startTime ;
	
	// here we will store how much time is left on the timer
	public static float restSeconds;

	// the rest time in seconds (rounded up)
	public static int roundedRestSeconds;

	// the display seconds (= seconds % 60)
	public static int displaySeconds;

	// the display minutes (= seconds / 60, rounded down)
	public static int displayMinutes;
	
	int countDownSeconds = 0;
	
	int totalTime;
	public static int TotalTimeNew;
	// will be displayed
	string text ;
	
	string timstring;
	
	bool gamestarted = true;
	
	int maxnumgoodss ;
			int minnumgoodss;

public string[] loads;

	
	void OnGUI()
	{
		
		if(JControlledCar.started)
		{
			// The timer restarts on the first OnGUI after the car starts, so time before that does
			// not count.
			if(gamestarted)
			{
				gamestarted = false;
				ResetTimer();
			}
			
			 float countDelta = Time.time - startTime;
	
			  // countDownSeconds is always 0, so restSeconds is minus the elapsed time and Abs
			  // turns it into a count-up: after 75.3 seconds, CeilToInt gives -75, -75 % 60 is -15
			  // and -75 / 60 is -1, shown as 01:15.
			  restSeconds = (countDownSeconds-countDelta );
				
				if(restSeconds==60.0f)
				{
					print("One Minute Left");
				}
				
				
				if(restSeconds==0f)
				{
				}
			
			 roundedRestSeconds = Mathf.CeilToInt(restSeconds);

			// calculate the second
			 displaySeconds = (System.Math.Abs(roundedRestSeconds % 60));

			// calculate the minutes and round down
			displayMinutes = System.Math.Abs((roundedRestSeconds / 60));

			 text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);

			myStyle.font = myFont;
		adjustGUIlabel();	
			
		myStyle.fontSize = Screen.height/22;
			GUI.Label(new Rect(Screen.width/22f, Screen.height/45, Screen.width/1f, Screen.height/1f), text, myStyle);
			
			}
	
	}
	
	void adjustGUIlabel ()
	{
		// With Is_PlayGUI false the label is still drawn, but in a fully transparent colour.
		if(JControlledCar.Is_PlayGUI)
		{
			myStyle.normal.textColor = Color.white;
		}
		else {
			myStyle.normal.textColor = Color.clear;
		}
	}
	
	/// <summary>
	/// Formats a second count as minutes:seconds, e.g. 125 gives 02:05; Abs keeps negative input
	/// unsigned.
	/// </summary>
	string timeconverting(int tottim)
	{
		 int sec= System.Math.Abs(tottim % 60);
  		 int min= System.Math.Abs(tottim / 60);
		string converted = string.Format("{0:00}:{1:00}",min,sec);
		return converted;
	}
	public static void ResetTimer()
	{
		startTime = Time.time;
	}
	
	void Cam()
	{
		if(!Player1)
			return;
		
	}
}
