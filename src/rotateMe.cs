using UnityEngine;

public class rotateMe : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// This turns 5 degrees about local x every frame, so the speed follows the frame rate.
	transform.Rotate(-5,0,0);
	}
}
