/*
 * Holds the SKU list and billing key set in the Inspector, and exposes the scene's instance
 * through a lazily cached static lookup. purchaseSucessEvent maps a consumed purchase to rewards
 * by its position in allSkus and saves them in PlayerPrefs.
 */
using UnityEngine;

public class OBMENOInApps : MonoBehaviour {
	
	
		
	public string[] allSkus;
	public string key;
	
	static OBMENOInApps _instance;
	public static OBMENOInApps Instance {
		get {
			// The scene is searched only while the cache is empty; if no instance exists, null is
			// returned.
			if( _instance == null )
				_instance = FindObjectOfType( typeof( OBMENOInApps ) ) as OBMENOInApps;

			return _instance;
		}
	}
	
	public void purchaseSucessEvent(GooglePurchase purchase){
		
		Debug.Log( "Purchased successfully" );	
		
		// Index 0 sets the no-ads flag, 1 sets unlocked levels to 12, 2 unlocks trucks 2 to 5, and
		// 3 does both; 4 to 8 grant nothing. allSkus needs an entry for every index the chain
		// reaches. With only 4 entries, an unmatched id reaches allSkus[4] and throws.
		if (purchase.productId == allSkus[0] ) 
		{
			PlayerPrefs.SetString(gameConfigs.NoAdsDone,"true");
		}
		
		else
			if (purchase.productId == allSkus[1] ) 
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,12);
		}
		
		else
			if (purchase.productId == allSkus[2] ) 
		{
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
		}
		
		else
			if (purchase.productId == allSkus[3] ) 
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,12);
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
		}
		
		else
			if (purchase.productId == allSkus[4] ) 
		{
		}
		
		else
			if (purchase.productId == allSkus[5] ) 
		{
		}
		
		else
			if (purchase.productId == allSkus[6] ) 
		{
		}
		
		else
			if (purchase.productId == allSkus[7] ) 
		{
		}
		
		else
			if (purchase.productId == allSkus[8] ) 
		{
		}	
		
		
				
		
}
}
