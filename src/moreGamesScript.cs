using UnityEngine;

public class moreGamesScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// This only fires when the object has a Collider and is clicked.
	/// </summary>
	void OnMouseDown(){
		
		print("more games");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
