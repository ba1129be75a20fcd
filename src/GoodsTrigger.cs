using UnityEngine;

public class GoodsTrigger : MonoBehaviour {


int GoodsCount;
/// <summary>
/// Ten slots: eight of 8 followed by two of 1.
/// </summary>
int[] Goods={8,8,8,8,8,8,8,8,1,1};
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Collisions currently have no effect.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
	}
}
