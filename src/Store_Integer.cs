/*
 * Starts store purchases. On left-button release while the menu state is "store", the release
 * point is hit-tested against three buy buttons. Each hit on a button that is also active in the
 * hierarchy requests a GoogleIAB purchase of the SKU at index 0, 1 or 3 of
 * OBMENOInApps.Instance.allSkus.
 */
using UnityEngine;

public class Store_Integer : MonoBehaviour {

public GUITexture Btn_Buy_NoAds;
public GUITexture Btn_Buy_UnLckAllLevels;
public GUITexture Btn_Buy_UnLckLvlnTrucks;

// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// Release rather than press is the trigger, and the buttons are checked independently of
		// each other.
		if (Input.GetMouseButtonUp (0)) 
		{
			if(MenuGUI_FT.myScript.IamIn=="store"){
			MovementControl(Input.mousePosition);
			}
		}

}

		void MovementControl(Vector2 position)
		{
			 if(Btn_Buy_NoAds.GetScreenRect().Contains(position)&&Btn_Buy_NoAds.gameObject.activeInHierarchy)
			{
						GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[0]);
						print("Btn_Buy_NoAdds Is Released");
			}
			if(Btn_Buy_UnLckAllLevels.GetScreenRect().Contains(position)&&Btn_Buy_UnLckAllLevels.gameObject.activeInHierarchy)
			{
						print("Btn_Buy_UnLckAllLevels Is Released");
						GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[1]);
			}
			if(Btn_Buy_UnLckLvlnTrucks.GetScreenRect().Contains(position)&&Btn_Buy_UnLckLvlnTrucks.gameObject.activeInHierarchy)
			{
						print("Btn_Buy_UnLckLvlnTrucks Is Released");
						GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[3]);
			}	
		}
}
