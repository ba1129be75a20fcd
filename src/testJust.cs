/*
 * Plays a title flip on a GUITexture: frames 0 to 3 and back at 0.04 second steps, so the array
 * needs at least four, then pauses 1 or 2 seconds and restarts.
 */
using UnityEngine;
using System.Collections;

public class testJust : MonoBehaviour {
	public GUITexture Title_2015;
	public Texture2D[] Ttl2015_Frames;
	
	public float randNum;
	
	// Use this for initialization
	void Start () {
		StartCoroutine("Ttl_2015Anim");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	IEnumerator Ttl_2015Anim ()
	{
		// Random.Range with int arguments excludes the maximum, so the pause is 1 or 2 seconds.
		randNum = Random.Range(1,3);
		
		yield return new WaitForSeconds(0.0f);
		Title_2015.texture = Ttl2015_Frames[0];
		
		yield return new WaitForSeconds(0.04f);
		Title_2015.texture = Ttl2015_Frames[1];
		
		yield return new WaitForSeconds(0.04f);
		Title_2015.texture = Ttl2015_Frames[2];
		
		yield return new WaitForSeconds(0.04f);
		Title_2015.texture = Ttl2015_Frames[3];
		
		yield return new WaitForSeconds(0.04f);
		Title_2015.texture = Ttl2015_Frames[3];
		
		yield return new WaitForSeconds(0.04f);
		Title_2015.texture = Ttl2015_Frames[2];
		
		yield return new WaitForSeconds(0.04f);
		Title_2015.texture = Ttl2015_Frames[1];
		
		yield return new WaitForSeconds(0.04f);
		Title_2015.texture = Ttl2015_Frames[0];
		
		yield return new WaitForSeconds(0.04f);
		
		yield return new WaitForSeconds(randNum);
		// Starting by name lets StopCoroutine with the same string end the loop.
		StartCoroutine("Ttl_2015Anim");
	}
}
