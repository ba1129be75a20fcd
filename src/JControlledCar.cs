/*
 * Drives the player's truck every frame from the shared touch-control flags (multitouch,
 * changetexture) and keyboard keys, turning them into drag, a motor value and automatic gear
 * shifts before handing them to HandleMotor from JCar. Trigger and collision contacts with named
 * scene objects advance the level: they release falling stones, hide parking cones, start level
 * completion at "Destination" or call LevelFail on obstacles. LevelFail and the pause button both
 * freeze the game with Time.timeScale = 0, so the home and replay handlers must set it back to 1
 * before loading the "Loading" scene. Start must run first: it caches the scene objects that
 * Update, OnGUI and the input handlers use without null checks, and it parses the level number
 * from the scene name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class JControlledCar : JCar
{

	private bool  isaccelarate = false;

	private bool  isbrake = false;
	private float steeringangle = 0;
	private bool isreverse = false;
	/// <summary>
	/// Set by LevelFail and by CallLevelComplete when too few goods remain; while it is true,
	/// Update stops checking the goods count, so LevelFail runs only once.
	/// </summary>
	public static bool levelfail = false;
	private bool levelcomplete = false;
	string Gearvalue;
	/// <summary>
	/// Camera mode shared through a static field: OnGUI switches it between 1 and 3, Park1 contact
	/// sets 3, Destination sets 4 and pausing turns 3 back into 1.
	/// </summary>
	public static int camview = 1;
	private bool ispark = false;
	public static float timeseconds = 0f;
	public static bool finshpointnogoods = false;
	public static int currentlevel = 0;
	private string levelname;
	private GameObject pausebg;
	public static bool gamepause = false;
	public GUIStyle pauseStyle;
	public GUITexture pausesymbol;
	public Texture2D camsymbol;
	public Texture2D startBtn;
	private GameObject blast;
	float buttonwidth;
	float buttonheight;
	float pageres;
	float minscreen;
	private GUITexture bombdetails;
	private bool isstarted = false;
	public static GameObject HelpPop;
	private GameObject blastsound;
	private GameObject standbyobj;
	public static GameObject CubeCamara;
	public static GameObject levelCompleteCamera;
	public static GameObject topviewcamera;
	public static GameObject levelfailpage;
	public static GameObject GameCam;

	public static GameObject Sound_LevalFail;

	bool Is_Paused;
	public static bool Is_PlayGUI = false;
	public GameObject PlayAreaObj;
	private GameObject BGSound;
	private GameObject TruckIdle_Sound;
	/// <summary>
	/// Points to the most recently started instance, assigned at the top of Start.
	/// </summary>
	public static JControlledCar mee;
	public GameObject trainBody;
	float RandVals;
	bool canStopForce = false;
	Vector3
		_boardpos = new Vector3 (0.25f, 0.2f, 1);
	private Vector3 pausePos = new Vector3 (0f, 0f, 1f);
	private bool showStart = true;
	/// <summary>
	/// One-shot flags that keep the parking-cone handlers from running again after their first
	/// contact.
	/// </summary>
	private bool Is_Park1 = true;
	private bool Is_Park2 = true;
	public static bool landmite = false;
	private bool obsOnTruck = false;
	public static bool disableLoadDrag = false;
	public GameObject fallingston;
	public GameObject fallingston1;
	public GameObject fallingston2;
	public static GUITexture levelfailbg;
	private GUITexture replay;
	private GUITexture homebtn;
	private GUITexture mgamesbtn;
	int tempCount;
	private bool cube1Hit = false;
	private bool cube2Hit = false;
	private bool cube3Hit = false;
	public static bool started = false;


	public static bool ispaused = false;


	private GUIStyle startBtnStyle;
	private Texture2D startBtnTex;


	public bool automatic = true;
	
	/// <summary>
	/// RPM limits used by the automatic gearbox in Update: below 1500 it shifts down from gears
	/// above 1, above 2700 it shifts up while the motor value is positive.
	/// </summary>
	public float shiftDownRPM = 1500;
	
	public float shiftUpRPM = 2700;
	
	void Awake() 
	{

	}
	
	// Use this for initialization
	void Start()
	{

	
	mee = this;
	StartBase ();

		GameCam = GameObject.Find ("Main Camera").gameObject;
		Sound_LevalFail = GameObject.Find ("Sound_LevalFail").gameObject;

		BGSound = GameObject.Find ("Main Camera").gameObject;
		BGSound.gameObject.audio.Stop ();

		CubeCamara = GameObject.Find("CubeCamara");
		topviewcamera=GameObject.Find("topviewcamera");
		levelCompleteCamera=GameObject.Find("levelCompCam");
		ispaused = false;
		standbyobj = GameObject.Find ("standby");

		levelfailpage = GameObject.Find ("levelfailpage");
		levelfailbg = GameObject.Find ("levelfailbg").guiTexture;

		replay = GameObject.Find ("replay").guiTexture;
		homebtn = GameObject.Find ("homebtn").guiTexture;
		mgamesbtn = GameObject.Find ("mgamesbtn").guiTexture;
		levelfailpage.gameObject.SetActive (false);
		
		
		
		isstarted = false;
		camview = 1;
		pausesymbol=GameObject.Find("pause").guiTexture;
		pausebg=GameObject.Find("PauseScreen").gameObject;
		pausebg.gameObject.SetActive (false);
		ispark = false;

		disableLoadDrag = false;

		levelname = Application.loadedLevelName;
				
				// Takes the level number from the scene name after its first five characters, e.g.
				// "LEVEL7" gives 7; the replay handler builds the same "LEVEL"+number form. A name
				// of five characters or fewer, or a non-numeric tail, throws here.
				string namestring = levelname.Substring(5);
				currentlevel = int.Parse (namestring);

		levelfail = false;
		landmite = false;
		
		blast=GameObject.Find("Blast Prefab");
		


				pausesymbol.gameObject.SetActive (false);
				PlayAreaObj = GameObject.Find ("PlayArea_GUI").gameObject;
				PlayAreaObj.gameObject.SetActive (false);
				Is_PlayGUI = false;
				BGSound.gameObject.audio.Play ();
				multitouch.controls.SetActive(true);
		
				// Starts play right away: physics is enabled, the start screen is skipped and the
				// pause button and play GUI are shown.
				rigidbody.isKinematic=false;
				disableLoadDrag=true;
				showStart=false;
				started=true;
				Is_PlayGUI = true;
				pausesymbol.gameObject.SetActive (true);
				// Levels count from 1, so CurrentLevelNew 1 reads index 0 of LevelObjectsArray.
				MenuGUI_FT.NumberOfObjects = MenuGUI_FT.LevelObjectsArray[selectlevel.CurrentLevelNew-1];
	}
	// Update is called once per frame
	void Update () 
	{
		if(Is_PlayGUI){
		PlayAreaObj.gameObject.SetActive(true);
		} else {
			PlayAreaObj.gameObject.SetActive(false);
		}
		
		// The !levelfail guard matters because LevelFail sets that flag; without it the fail page
		// and sounds would restart on every frame while goods stay at zero.
		if (selectlevel.goodscount <= 0 && !levelfail) {
			print ("GameOverrrrrrrrrrrrrrrrrrrrrr" + selectlevel.goodscount);
			LevelFail ();
		}
		
		
		if (Input.GetKeyDown("page up")) 
		{
			ShiftUp();
		}
		
		if (Input.GetKeyDown("page down")) 
		{
			ShiftDown();
		}
		
		if (Input.GetKeyDown("g")) {
			automatic=!automatic;
		}
		
		if (Input.GetKeyDown("t")) {
			
			// Cycles the drive layout Front → All → Back → Front, then clears motor and brake
			// torque on every wheel so none keeps the torque from the old layout.
			switch (wheelDrive) {
				
			case JWheelType.Front:
				wheelDrive = JWheelType.All;
				break;
				
			case JWheelType.Back:
				wheelDrive = JWheelType.Front;
				break;
				
			case JWheelType.All:
				wheelDrive = JWheelType.Back;
				break;
				
			}
			
			foreach (WheelData w in wheels) {
				
				WheelCollider wc = w.col;
				wc.motorTorque = 0;
				wc.brakeTorque = 0;
			}
		}
		
		// While reverse is held, the accelerate flag follows the reverse flag, so pressing reverse
		// alone drives the truck.
		if (multitouch.Is_Reverse == false) { 
			isaccelarate=multitouch.accelG;
		} else {
			isaccelarate=multitouch.Is_Reverse;
		}
		isbrake=multitouch.deAccelG;
		isreverse=multitouch.Is_Reverse;
		ispark=changetexture.park;
		timeseconds=-(newsmoothfollow.roundedRestSeconds);
		
		
		
		
		float move = 0;
		
		float motor = 0; 
		
		// Sign convention: forward gives -3 and reverse gives 3.5; drag drops to 0.5 so the truck
		// can pick up speed.
		if (isaccelarate) 
		{

			rigidbody.drag=0.5f;

			if(isreverse){
				motor = 3.5f;
			} else {
				motor = -3;
			}
			
		} 
		else if (isbrake) 
		{
			
			// The motor value is still 0 in this branch, so dec is 0 and motor stays 0; the
			// braking comes from the raised drag of 5.
			rigidbody.drag=5f;
			float dec=motor /1;
			
			motor-=dec;
		}
		
		
		
		// Clamps the angle to ±100 and scales it to at most ±0.667 with the sign flipped, e.g. 60
		// gives -0.4.
		move = - (Mathf.Clamp(steeringangle, -100, 100) / 150);
		
		
		
		// An else-if chain, so at most one shift happens per frame; a negative motor value in gear
		// 1 and a positive one in gear 0 trigger a shift before the RPM limits are checked.
		if(automatic&&CurrentGear==1&&motor<0){
			ShiftDown();
		}
		
		else if(automatic&&CurrentGear==0&&motor>0){
			ShiftUp();
		}
		
		else if(automatic&&MotorRPM>shiftUpRPM&&motor>0)
		{
			ShiftUp();
		}
		
		else if(automatic&&MotorRPM<shiftDownRPM&&CurrentGear>1){
			ShiftDown();
		}
		
		
		// In gear 0 the motor sign is flipped before HandleMotor, e.g. -3 becomes 3.
		if(automatic&&CurrentGear==0)
		{
			motor=-motor;
		}
		
		HandleMotor (move, motor);
		
		
		// A press only plays click feedback; the matching release in MovementControlUp carries out
		// the button's action.
		if(Input.GetMouseButtonDown(0)){
			MovementControl(Input.mousePosition);
		}
		if(Input.GetMouseButtonUp(0)){
			MovementControlUp(Input.mousePosition);
		}
		
		
		if(showStart){
			rigidbody.isKinematic=true;
		}
		
		checkForBlast ();


		if (currentlevel == 7) {
			print("keep my bats hear");
				}
		
	}

	public void addForce()
	{
	
		print ("Left Pressed");



	}
	void checkForBlast(){

	}




	void OnCollisionEnter(Collision col) {
		
		// This check uses the tag, while OnTriggerEnter matches the object name "ObstacleTrig".
		if (col.gameObject.tag == "ObstacleTrig") {
			print("Level fail landmite");
			LevelFail ();
		}
		
		
		
		if (col.gameObject.name == "Park1") {
			print("Vehicle Parked At Park1");
			camview = 3;
			Park1Check ();		
		}
		
		if (col.gameObject.name == "Park2") {
			print("Vehicle Parked At Park2");
			col.gameObject.SetActive(false);
			Park2Check ();	
		}
		
		
		if (col.gameObject.name == "mine") {
		print ("blast effect");
		}
	}



	void OnTriggerEnter(Collider other){

		if (other.gameObject.name == "ObstacleTrig") {
			LevelFail ();
				}

		// Each stonehitter trigger is destroyed on contact so its falling stone is activated only
		// once.
		if (other.gameObject.name == "stonehitter") {
					Destroy (other.gameObject);
			fallingston.gameObject.SetActive (true);
			print("now truuuuu");
				}

		if (other.gameObject.name == "stonehitter1") {
						Destroy (other.gameObject);
			
				
			fallingston1.gameObject.SetActive (true);
			print("now truuuuu");
				}

		if (other.gameObject.name == "stonehitter2") {
						Destroy (other.gameObject);
			
				
			fallingston2.gameObject.SetActive (true);
			print("now truuuuu");
				}


		if (other.gameObject.name == "Cube1") {
						cube1Hit = true;
						print ("tempCount" + tempCount);
				}


		if (other.gameObject.name == "Cube2") {
			cube2Hit = true;
			print("tempCount" + tempCount);
		}



		if (other.gameObject.name == "Cube3") {
			cube3Hit = true;
			print("tempCount" + tempCount);
			}



		// Level completion is delayed 2.2 seconds through Invoke, while the far clip plane drops
		// to 250, the main-camera and truck sounds stop and the station sound starts.
		if (other.gameObject.name == "Destination") {
			Invoke("CallLevelComplete",2.2f);
			camview=4;
			GameCam.camera.farClipPlane=250;
		
			GameCam.audio.Stop();
			stopTrainSound();
			GameObject.Find("StationSound").gameObject.audio.Play();
		}
		}
		
	 void CallLevelComplete()
	{levelcomplete=true;
		print(currentlevel+"=lvl=="+"goods"+selectlevel.goodscount);
		// Pass rule: goods left must reach mingoods for the level, e.g. level 3 reads mingoods[2].
		// Level 15 or higher loads "Gamewin"; a shortfall loads "levelfail" and sets
		// finshpointnogoods.
		if(selectlevel.goodscount>=selectlevel.mingoods[currentlevel-1])
			{
			print ("-------------------"+MenuGUI_FT.NumberOfObjects);
			if(currentlevel>=15){
				Application.LoadLevel("Gamewin");
			}else{
			Application.LoadLevel("levelcomplete");
			}
			}
		else{
			print(selectlevel.goodscount+"there is no minimum  goods in truck"+selectlevel.mingoods[currentlevel-1]);
			
			levelfail=true;
			finshpointnogoods=true;
			Application.LoadLevel("levelfail");
			
		}
		
		
	}
	/// <summary>
	/// Only levels 5, 7, 8, 9 and 10 react to Park1; they share the Is_Park1 flag, so the cones are
	/// hidden on the first contact only.
	/// </summary>
	void Park1Check(){
		if(currentlevel==5)
		{
		print("Vehicle parked at Park1 in fn");
		Level5Park_Check();
		}
		if(currentlevel==7)
		{
			
			print("Vehicle parked at Park1 in fn");
			Level7Park_Check();
		}
		if(currentlevel==8) 
		{
			print("Vehicle parked at Park1 in fn");
			Level8Park_Check();
		}
		if(currentlevel==9){
			
			print("Vehicle parked at Park1 in fn");
			Level9Park_Check();
		}
		if(currentlevel==10)
		{
			
			print("Vehicle parked at Park1 in fn");
			Level10Park_Check();
		}

	}

	/// <summary>
	/// Only level 10 reacts to Park2, hiding "Park2_Cone1" once behind Is_Park2.
	/// </summary>
	void Park2Check(){
		if(currentlevel==10){
			
			print("Vehicle parked at Park1 in fn");
			if(Is_Park2){
			GameObject Park2_Cone= GameObject.Find("Park2_Cone1").gameObject;
			Park2_Cone.gameObject.SetActive(false);
			Is_Park2=false;
			}
		}
		
	}


	/// <summary>
	/// Hides the touch controls, shows the fail page and swaps the main-camera and truck sounds for
	/// the fail sound; the freeze happens 0.4 seconds later in Ad_LevelFail.
	/// </summary>
	public void LevelFail()
	{
		levelfail = true;
		Is_PlayGUI = false;
		disableLoadDrag = false;
		multitouch.controls.SetActive(false);
		levelfailpage.gameObject.SetActive (true);
		GameCam.audio.Stop ();
		Sound_LevalFail.audio.Play();
		stopTrainSound ();

		Invoke ("Ad_LevelFail", 0.4f);

		print ("LevelFailed::::::::: "+levelfail);
	}

	void stopTrainSound(){
		// Stops audio only on the spawned "(Clone)" object that matches the selected vehicle name;
		// names other than truck1 to truck5 stop nothing.
		if (selectedBikeData.selectedbike == "truck1") {
						if (GameObject.Find ("truck1(Clone)").gameObject.activeInHierarchy) {
								GameObject.Find ("truck1(Clone)").gameObject.audio.Stop ();
						}

				} else if (selectedBikeData.selectedbike == "truck2") {
						if (GameObject.Find ("truck2(Clone)").gameObject.activeInHierarchy) {
								GameObject.Find ("truck2(Clone)").gameObject.audio.Stop ();
						}
				} else if (selectedBikeData.selectedbike == "truck3") {
						if (GameObject.Find ("truck3(Clone)").gameObject.activeInHierarchy) {
								GameObject.Find ("truck3(Clone)").gameObject.audio.Stop ();
						}
				} else if (selectedBikeData.selectedbike == "truck4") {
						if (GameObject.Find ("truck4(Clone)").gameObject.activeInHierarchy) {
								GameObject.Find ("truck4(Clone)").gameObject.audio.Stop ();
						}
				} else if (selectedBikeData.selectedbike == "truck5") {
						if (GameObject.Find ("truck5(Clone)").gameObject.activeInHierarchy) {
								GameObject.Find ("truck5(Clone)").gameObject.audio.Stop ();
						}
				}	
	}	
	
	void Ad_LevelFail(){
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
		}

		print ("Calling levelfail Run Action");
		// Freezes game time; the home and replay handlers reset timeScale to 1 before loading a
		// scene.
		Time.timeScale = 0;
		
	}
	/// <summary>
	/// Two iTween steps: scale to (XX, YY) over 0.08 s, then from 0.1 s on scale to (0, 0) with an
	/// elastic ease over 0.8 s.
	/// </summary>
	void clickAnim(GUITexture guiTxt,float XX,float YY){
		iTween.ScaleTo(guiTxt.gameObject,iTween.Hash("x",XX,"y",YY,"time",0.08,"delay",0,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(guiTxt.gameObject,iTween.Hash("x",0,"y",0,"time",.8,"delay",0.1,"easetype",iTween.EaseType.easeOutElastic));
	}
	
	
	void MovementControl(Vector2 position)
	{
		// The pause button responds only after play has started and while the fail page is hidden;
		// home and replay respond only while it is shown.
		if(pausesymbol.GetScreenRect().Contains(position) && started && !levelfailpage.activeInHierarchy)
		{
			clickAnim(pausesymbol,-0.02f,-0.02f);
			GameObject.Find("ButtonSound").gameObject.audio.Play();
			print("Pause Pressed");
		}
		if(homebtn.GetScreenRect().Contains(position) && levelfailpage.activeInHierarchy)
		{
			clickAnim(homebtn,-0.02f,-0.02f);
			GameObject.Find("ButtonSound").gameObject.audio.Play();
			
			print("Home Btn Pressed in Level Fail");
		}		
		if(replay.GetScreenRect().Contains(position) && levelfailpage.activeInHierarchy)
		{
			clickAnim(replay,-0.02f,-0.02f);
			GameObject.Find("ButtonSound").gameObject.audio.Play();
			
			print("Current Level :"+currentlevel);
		}
	}
	void MovementControlUp(Vector2 position)
	{
		if(pausesymbol.GetScreenRect().Contains(position) && started && !levelfailpage.activeInHierarchy)
		{
			Invoke("pauseAnimFun",0.5f);
			print("Pause Pressed");
		}
		if(homebtn.GetScreenRect().Contains(position) && levelfailpage.activeInHierarchy)
		{
			Invoke("homeAnimFun",0.5f);
			
			print("Home Btn Pressed in Level Fail");
			ispaused = false;
			Time.timeScale = 1;
			// Loading.levelName tells the "Loading" scene which scene to open next.
			Loading.levelName = "Menu_TrainSim";
			Application.LoadLevel("Loading");
		}
		if(mgamesbtn.GetScreenRect().Contains(position) && levelfailpage.activeInHierarchy)
		{
			
			GameObject.Find("ButtonSound").gameObject.audio.Play();
			GameConfigs2015.moreGames();
		}
		
		if(replay.GetScreenRect().Contains(position) && levelfailpage.activeInHierarchy)
		{
			
			print("replay Btn Pressed in Level Fail");
			
			Time.timeScale=1;
			// Replay refills the goods and time limit from the per-level arrays at index
			// CurrentLevelNew-1 before reloading "LEVEL" + currentlevel.
			selectlevel.goodscount=selectlevel.maxgoods[selectlevel.CurrentLevelNew-1];
			print(selectlevel.goodscount+"==again goods loaded in truck=level is="+selectlevel.CurrentLevelNew);
			
			
			selectlevel.MaximumTime=selectlevel.MaximumTimeArray[selectlevel.CurrentLevelNew-1];
		
			Loading.levelName = "LEVEL" + currentlevel;
			ispaused = false;
			print("Current Level :"+currentlevel);
			Application.LoadLevel("Loading");
		}
	}
	void replayAnimFun(){

	}
	void homeAnimFun(){

	}
	void pauseAnimFun()
	{
		ispaused = true;
		Is_PlayGUI = false;
		// Leaves camera mode 3 for mode 1 while pausing; audio is muted through the global
		// listener volume.
		if (camview == 3) {
			camview = 1;
		}

		pausebg.gameObject.SetActive (true);
		Time.timeScale = 0;
		
		if (AudioListener.volume != 0)
		{
			AudioListener.volume = 0;
		}
		
	}
	
	IEnumerator wait(float sec)
	{
		yield return new WaitForSeconds(sec);
	}
	
	
 void OnGUI() 
	{


		GUIStyle noPadding = new GUIStyle();
		noPadding.padding = new RectOffset(0,0,0,0);
		// The camera button appears only once play has started (disableLoadDrag) and while not
		// paused. On a 1920×1080 screen its rect is about x 1791, y 127, 118 wide and 116 tall.
		if(disableLoadDrag && !ispaused){
		if (GUI.Button (new Rect (Screen.width / 1.0719f, Screen.height / 8.5f, Screen.width / 16.3f, Screen.height / 9.3f), camsymbol,noPadding)) {
			print(ispaused+"========pauseeee"); 
						if(ispaused==false) {
								// Mode 1 steps to 2 and is pushed straight on to 3, so taps
								// alternate between 1 and 3; mode 4 returns to 1.
								if (camview < 3) {
										camview = camview + 1;
						if(camview==2){
							camview=3;
						}
								
								} else {
										camview = 1;
						}
						}
		}
		}
	}





	/// <summary>
	/// Levels 5, 7 and 8 hide both "Park2_Cone" and "Park2_Cone1"; levels 9 and 10 hide only
	/// "Park2_Cone".
	/// </summary>
	void Level5Park_Check()
	{
		if (Is_Park1) {
			GameObject Park2_Cone = GameObject.Find("Park2_Cone").gameObject;
			GameObject Park2_Cone1 = GameObject.Find("Park2_Cone1").gameObject;
			
			Park2_Cone.gameObject.SetActive(false);
			Park2_Cone1.gameObject.SetActive(false);
			
			Is_Park1 = false;
		}
	}
	void Level7Park_Check()
	{
		if (Is_Park1) {
			GameObject Park2_Cone = GameObject.Find("Park2_Cone").gameObject;
			GameObject Park2_Cone1 = GameObject.Find("Park2_Cone1").gameObject;
			
			Park2_Cone.gameObject.SetActive(false);
			Park2_Cone1.gameObject.SetActive(false);
			
			Is_Park1 = false;
		}
	}
	void Level8Park_Check()
	{
		if (Is_Park1) {
			GameObject Park2_Cone = GameObject.Find("Park2_Cone").gameObject;
			GameObject Park2_Cone1 = GameObject.Find("Park2_Cone1").gameObject;
			
			Park2_Cone.gameObject.SetActive(false);
			Park2_Cone1.gameObject.SetActive(false);
			
			Is_Park1 = false;
		}
	}
	void Level9Park_Check()
	{
		if (Is_Park1) {
			GameObject Park2_Cone = GameObject.Find("Park2_Cone").gameObject;
			Park2_Cone.gameObject.SetActive(false);
			
			Is_Park1 = false;
		}
	}
	void Level10Park_Check()
	{
		if (Is_Park1) {
			GameObject Park2_Cone = GameObject.Find("Park2_Cone").gameObject;
			Park2_Cone.gameObject.SetActive(false);
			
			Is_Park1 = false;
		}
	}
}
