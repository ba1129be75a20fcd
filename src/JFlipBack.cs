using UnityEngine;

public class JFlipBack : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Resets a flipped body: velocity is zeroed, only yaw is kept, and the body is lifted one
		// unit.
		if (Input.GetKeyDown("r")) {
			
			rigidbody.velocity = new Vector3(0,0,0);
			
			Vector3 v = transform.localRotation.eulerAngles;
			v.x = 0;
			// Wrapped into 0–360: 358 plus 5 gives 3.
			v.y = Mathf.Repeat(v.y + Input.GetAxis("Horizontal") * 5, 360);
			v.z = 0;
			
			transform.localRotation = Quaternion.Euler(v);
			transform.localPosition = transform.localPosition + Vector3.up;
			
		}
		
	}
}
