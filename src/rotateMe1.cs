using UnityEngine;

public class rotateMe1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// This turns 2 degrees about local z every frame, so the speed depends on the frame rate.
	transform.Rotate(0,0,-2);
	}
}
