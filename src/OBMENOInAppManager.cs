/*
 * Connects the Prime31 Google in-app billing plugin to the game. On Start it initializes billing
 * with the configured key, subscribes handlers to the plugin's events and queries inventory for
 * every SKU listed in OBMENOInApps. Each successful purchase is consumed at once, and so is each
 * owned item an inventory query reports. The reward is granted through
 * OBMENOInApps.purchaseSucessEvent only after a consume succeeds. SKU details from the latest
 * successful query are kept in a static list.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class OBMENOInAppManager : MonoBehaviour {
	
	/// <summary>
	/// Null until the first inventory query succeeds; each later success replaces it.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts; 
	
	// Use this for initialization
	void Start () {
	
		// With an empty key, init is skipped, but the handlers are still registered and the
		// inventory query is still sent.
		if(!string.IsNullOrEmpty(OBMENOInApps.Instance.key)){	
		
			GoogleIAB.init(OBMENOInApps.Instance.key);
		}
		// These subscriptions must exist before queryInventory below, so that its response reaches
		// the handlers.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		GoogleIAB.queryInventory(OBMENOInApps.Instance.allSkus);
		print ("InApp initialize the store");
					
	}
	
	void billingSupportedEvent()
	{
		Debug.Log("InApp billingSupportedEvent");
	}

	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "InApp billingNotSupportedEvent: " + error );
	}
	
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "InApp purchased Item=" + purchase.productId);
		
		// Consuming makes the item purchasable again; the reward is granted only in
		// consumePurchaseSucceededEvent, not here.
		GoogleIAB.consumeProduct(purchase.productId);
		
	}
	
	
	void purchaseFailedEvent( string error, int response )
	{
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
		
		// Re-querying lets queryInventorySucceededEvent consume any item the store still reports
		// as owned.
		GoogleIAB.queryInventory(OBMENOInApps.Instance.allSkus);
		
		
		
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		
		storeProducts=skus;
		
		Debug.Log( string.Format( "queryInventorySucceededEvent.==") );
		
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Each owned purchase found here is consumed, and its reward then follows through
		// consumePurchaseSucceededEvent.
		foreach(GooglePurchase purchase in purchases)
		{
			Debug.Log("InApp found owned Item Warning..###"+purchase.productId);
			
			GoogleIAB.consumeProduct(purchase.productId);	
		}
		
		foreach(GoogleSkuInfo skuInfo in skus)
		{
			Debug.Log("InApp found items and price ="+skuInfo.price);
		}
		
		
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase.productId );	
		OBMENOInApps.Instance.purchaseSucessEvent(purchase);
	}
	
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
	
	
}
