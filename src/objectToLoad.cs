/*
 * Activates the one level-object group that matches selectlevel.CurrentLevelNew when the scene
 * starts. Values outside 1 to 12 activate nothing. The twelve fields are assigned in the
 * Inspector, and only the matching one is dereferenced, so the others may be left unassigned
 * without error.
 */
using UnityEngine;

public class objectToLoad : MonoBehaviour {
	public GameObject levelObjects_1 ;
	public GameObject levelObjects_2 ;
	public GameObject levelObjects_3 ;
	public GameObject levelObjects_4 ;
	public GameObject levelObjects_5 ;
	public GameObject levelObjects_6 ;
	public GameObject levelObjects_7 ;
	public GameObject levelObjects_8 ;
	public GameObject levelObjects_9 ;
	public GameObject levelObjects_10;
	public GameObject levelObjects_11;
	public GameObject levelObjects_12;
	
	
	// Use this for initialization
	void Start () {
		// Groups are only ever switched on here, so every group should be saved inactive in the
		// scene for just the selected level's objects to appear.
		if (selectlevel.CurrentLevelNew == 1) {
			levelObjects_1.gameObject.SetActive(true);
		}else if (selectlevel.CurrentLevelNew == 2) {
			levelObjects_2.gameObject.SetActive(true);
		}else if (selectlevel.CurrentLevelNew == 3) {
			levelObjects_3.gameObject.SetActive(true);
		}else if (selectlevel.CurrentLevelNew == 4) {
			levelObjects_4.gameObject.SetActive(true);
		}else if (selectlevel.CurrentLevelNew == 5) {
			levelObjects_5.gameObject.SetActive(true);
		}else if (selectlevel.CurrentLevelNew == 6) {
			levelObjects_6.gameObject.SetActive(true);
		}else if (selectlevel.CurrentLevelNew == 7) {
			levelObjects_7.gameObject.SetActive(true);
		}else if (selectlevel.CurrentLevelNew == 8) {
			levelObjects_8.gameObject.SetActive(true);
		}else if (selectlevel.CurrentLevelNew == 9) {
			levelObjects_9.gameObject.SetActive(true);
		}else if (selectlevel.CurrentLevelNew == 10) {
			levelObjects_10.gameObject.SetActive(true);
		}else if (selectlevel.CurrentLevelNew == 11) {
			levelObjects_11.gameObject.SetActive(true);
		}else if (selectlevel.CurrentLevelNew == 12) {
			levelObjects_12.gameObject.SetActive(true);
		}else {	
		
		}
		
			
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
