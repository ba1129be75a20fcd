/*
 * Drives the truck selection screen. Start sizes the share button, turns saved level progress into
 * truck unlock flags in PlayerPrefs and sizes the lock overlays. Each click is first tested
 * against the share button, then raycast into the scene, and a truck is accepted only when its
 * unlock condition holds. The accepted name goes into the static selectedbike before the Loading
 * scene is sent to the level chosen in selectlevel.
 */
using UnityEngine;
using System.Collections;
public class selectedBikeData : MonoBehaviour {
	public static string selectedbike;
	GameObject basecircle2;
	GUITexture flightdetails;
	public static selectedBikeData mee;
	private RaycastHit hit = new RaycastHit ();
	private Ray ray = new Ray ();
	static GUITexture fbShareButton;
	GameObject fiveUnlock;
	GameObject sevenUnlock;
	GameObject eightUnlock;
	GameObject nineUnlock;
	
	
	int bikesUnlocked;
	/// <summary>
	/// While true, the next accepted truck click only resets this flag instead of loading a level.
	/// </summary>
	public static bool cameFromLevelCompeter;
	void Start () {
		SelectCar.clickCount = 0;
		mee = this;
		basecircle2 = GameObject.Find ("basecircle");
		fiveUnlock = GameObject.Find ("5Unlock");
		sevenUnlock = GameObject.Find ("7Unlock");
		eightUnlock = GameObject.Find ("8Unlock");
		nineUnlock = GameObject.Find ("9Unlock");

		fbShareButton = GameObject.Find ("fbshare").guiTexture;

		// Called before the inset is set, because the next line divides Screen.width by
		// guiControl.widthDivisor and heightDivisor.
		guiControl.buttoncalculations (fbShareButton.gameObject.guiTexture.pixelInset.width,
		                               fbShareButton.gameObject.guiTexture.pixelInset.height, 1280f, 480f);
		// Both sides come from Screen.width, so the button keeps its proportions whatever the
		// screen height.
		fbShareButton.pixelInset = new Rect (0, 0, Screen.width / guiControl.widthDivisor, Screen.width / guiControl.heightDivisor);

		
		// Hiding the share button is also what lets truck2 be chosen in Update.
		if(PlayerPrefs.GetString(gameEnum.Truck2UnLocked)=="true"){
			
			fbShareButton.gameObject.SetActive(false);
		}
		
		
		// Saved progress maps to truck flags by threshold: with 7 levels unlocked, trucks 3 and 4
		// are flagged. Flags are only ever set to true here.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=4){
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6){
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
			print ("in fourh0");
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=8){
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
			
		}
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10){
			PlayerPrefs.SetString(gameEnum.Truck6UnLocked,"true");
			print ("unlocking 6 truck hererere");
			
		}
		
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=11){
			
			PlayerPrefs.SetString(gameEnum.Truck7UnLocked,"true");
		}
		
		
		
		checkBikesLockStatus();
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			
			movementcontrol(Input.mousePosition);
			
			
			
			
			// The ray reaches at most 20 units, and each truck name is tested by its own if
			// against the same hit.
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit, 20)){
				if(hit.transform.name=="truck1"){
					selectedbike = "truck1";
					goToOtherLevel ();
					
				}
				// truck2 has no flag of its own; it depends on the share button having been
				// deactivated.
				if(hit.transform.name=="truck2"&&!fbShareButton.gameObject.activeInHierarchy){
					selectedbike = "truck2";
					goToOtherLevel ();
				}
				if(hit.transform.name=="truck3"&&PlayerPrefs.GetString(gameEnum.Truck3UnLocked)=="true"){
					selectedbike = "truck3";
					
					goToOtherLevel ();
				}
				if(hit.transform.name=="truck4"&&PlayerPrefs.GetString(gameEnum.Truck4UnLocked)=="true"){
					selectedbike = "truck4";
					
					goToOtherLevel ();
				}
				if(hit.transform.name=="truck5"&&PlayerPrefs.GetString(gameEnum.Truck5UnLocked)=="true"){
					selectedbike = "truck5";
					
					goToOtherLevel ();
				}
				
				
			}
			
		}
		
	}
	
	void goToOtherLevel(){
		// Because the flag is only cleared here, a second truck click is needed before any level
		// loads.
		if (cameFromLevelCompeter) {
			cameFromLevelCompeter=false;
		}
		else{
			
			print (selectlevel.myLevelname+" :::::");
			// myLevelname holds the level picked in selectlevel.loadGame.
			Loading.levelName=selectlevel.myLevelname;
			Application.LoadLevel("Loading");
		}
		
	}


	/// <summary>
	/// GameObject.Find returns only active objects, so all five lock objects must be active or
	/// setting their inset throws. Each overlay becomes a fifth of screen width wide and a tenth
	/// high, e.g. 256 by 128 pixels on a 1280-wide screen.
	/// </summary>
	public void checkBikesLockStatus(){
		GameObject truck3Lock = GameObject.Find ("truck3lock");
		GameObject truck4Lock = GameObject.Find ("truck4lock");
		GameObject truck5Lock = GameObject.Find ("truck5lock");
		GameObject truck6Lock = GameObject.Find ("truck6lock");
		GameObject truck7Lock = GameObject.Find ("truck7lock");
		
		GameObject labelL3 = GameObject.Find ("L3");
		GameObject labelL4 = GameObject.Find ("L4");
		GameObject labelL5 = GameObject.Find ("L5");
		GameObject labelL6 = GameObject.Find ("L6");
		GameObject labelL7 = GameObject.Find ("L7");
		
		truck3Lock.guiTexture.pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/10);
		truck4Lock.guiTexture.pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/10);
		truck5Lock.guiTexture.pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/10);
		truck6Lock.guiTexture.pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/10);
		truck7Lock.guiTexture.pixelInset = new Rect(0, 0, Screen.width/5,Screen.width/10);
		if (PlayerPrefs.GetString (gameEnum.Truck2UnLocked) == "true") {
			
			fbShareButton.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetString(gameEnum.Truck3UnLocked)=="true" && truck3Lock.gameObject.activeInHierarchy) {
		


		}
		if (PlayerPrefs.GetString(gameEnum.Truck4UnLocked)=="true" && truck4Lock.gameObject.activeInHierarchy) {
		

			
		}
		if (PlayerPrefs.GetString(gameEnum.Truck5UnLocked)=="true" && truck5Lock.gameObject.activeInHierarchy) {
			

		}
		
		print ("sixth unlock"+PlayerPrefs.GetString(gameEnum.Truck6UnLocked));
		print (PlayerPrefs.GetString(gameEnum.Truck6UnLocked)+"::::");
		if (PlayerPrefs.GetString(gameEnum.Truck6UnLocked)=="true" && truck6Lock.gameObject.activeInHierarchy) {

		}
		
		if (PlayerPrefs.GetString(gameEnum.Truck7UnLocked)=="true" && truck7Lock.gameObject.activeInHierarchy) {

		}
		print ("Status"+gameEnum.Truck2UnLocked+gameEnum.Truck3UnLocked+gameEnum.Truck4UnLocked+gameEnum.Truck5UnLocked);
		
	}
	
	
	
	void movementcontrol(Vector2 position){
		// Both the mouse position and the GUITexture screen rect use a bottom-left origin; an
		// inactive button ignores the click.
		if (fbShareButton.GetScreenRect().Contains(position) && fbShareButton.gameObject.activeInHierarchy) {
			print ("sharingfacebook");
			Application.OpenURL("market://details?id=com.calvivia.hillclimbtransport3d");
			// StartCoroutine returns at once, so this method does not wait the three seconds.
			StartCoroutine (waitforgplusclicked());		
		}
	}
	
	IEnumerator waitforgplusclicked(){
		yield return 	new WaitForSeconds(3);	
	}
	
	
	public static void unlockShareBike(){
	
		
		
		
	}
	
	
}
