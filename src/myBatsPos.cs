using UnityEngine;

public class myBatsPos : MonoBehaviour {
public  GameObject camFollow;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
// Each frame the object covers 8*deltaTime of the remaining gap, about 13% at 60 fps, so it eases
// in behind the target.
transform.position = Vector3.Lerp(transform.position,camFollow.transform.position,8 * Time.deltaTime);
	}
}
