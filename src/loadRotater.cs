/*
 * Spins this object every frame, fades bg in over 2 seconds after a 1-second delay, and cycles the
 * loading text's trailing dots.
 */
using UnityEngine;

public class loadRotater : MonoBehaviour {
public GameObject bg;
public TextMesh loadingTxt;
void Awake () {
		loadingTxt.text = "Loading.";
		iTween.FadeFrom(bg,iTween.Hash("a",0,"time",2,"delay",1));
		InvokeRepeating("loadingprogress",1f,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.back   * 3);
	}
	
	void loadingprogress(){
	
		loadingTxt.text = loadingTxt.text + ".";
		// "Loading." has 8 characters; a dot is added every 0.5 seconds, and the 11-character
		// string resets at once, so 1 to 3 dots are shown.
		if(loadingTxt.text.Length > 10){
		
			loadingTxt.text = "Loading.";
		}
	}
}
