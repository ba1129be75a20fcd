// Stand-in for the Prime31 Google In-App Billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo,
// Prime31.Utils). Unpaid unless a test calls GoogleIAB.SetPaidForTests(true); every answer is raised synchronously.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB {

	// Google Play billing response codes used in the answers.
	const int ResponseUserCanceled = 1;
	const int ResponseItemAlreadyOwned = 7;

	static bool paid;
	static readonly List<string> owned = new List<string>();

	/// <summary>Test switch: when paid, purchases succeed and the products bought are owned until consumed.</summary>
	public static void SetPaidForTests(bool isPaid) {
		paid = isPaid;
	}

	/// <summary>A fresh process: unpaid, nothing owned, no subscribers to GoogleIABManager's events.</summary>
	internal static void ResetState() {
		paid = false;
		owned.Clear();
		GoogleIABManager.ResetState();
	}

	public static void init(string publicKey) {
		GoogleIABManager.RaiseBillingSupported();
	}

	/// <summary>Answers with the products owned (none unless paid) and no sku listings.</summary>
	public static void queryInventory(string[] skus) {
		List<GooglePurchase> purchases = new List<GooglePurchase>();
		foreach (string sku in owned) {
			purchases.Add(new GooglePurchase(sku));
		}
		GoogleIABManager.RaiseQueryInventorySucceeded(purchases, new List<GoogleSkuInfo>());
	}

	public static void purchaseProduct(string sku) {
		if (!paid) {
			GoogleIABManager.RaisePurchaseFailed("Purchase of " + sku + " not completed: no payment was made (user canceled)", ResponseUserCanceled);
			return;
		}
		if (owned.Contains(sku)) {
			GoogleIABManager.RaisePurchaseFailed("Unable to buy item: item already owned", ResponseItemAlreadyOwned);
			return;
		}
		owned.Add(sku);
		GoogleIABManager.RaisePurchaseSucceeded(new GooglePurchase(sku));
	}

	public static void consumeProduct(string sku) {
		if (!owned.Contains(sku)) {
			GoogleIABManager.RaiseConsumePurchaseFailed("Unable to consume " + sku + ": item not owned");
			return;
		}
		owned.Remove(sku);
		GoogleIABManager.RaiseConsumePurchaseSucceeded(new GooglePurchase(sku));
	}
}

public static class GoogleIABManager {

	// billingNotSupportedEvent and queryInventoryFailedEvent are never raised here: billing is always supported and
	// the inventory query always answers.
#pragma warning disable 0414
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;
#pragma warning restore 0414

	/// <summary>Drops every subscriber of every event.</summary>
	internal static void ResetState() {
		billingSupportedEvent = null;
		billingNotSupportedEvent = null;
		purchaseSucceededEvent = null;
		purchaseFailedEvent = null;
		queryInventorySucceededEvent = null;
		queryInventoryFailedEvent = null;
		consumePurchaseSucceededEvent = null;
		consumePurchaseFailedEvent = null;
	}

	internal static void RaiseBillingSupported() {
		if (billingSupportedEvent != null) {
			billingSupportedEvent();
		}
	}

	internal static void RaisePurchaseSucceeded(GooglePurchase purchase) {
		if (purchaseSucceededEvent != null) {
			purchaseSucceededEvent(purchase);
		}
	}

	internal static void RaisePurchaseFailed(string error, int response) {
		if (purchaseFailedEvent != null) {
			purchaseFailedEvent(error, response);
		}
	}

	internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
		if (queryInventorySucceededEvent != null) {
			queryInventorySucceededEvent(purchases, skus);
		}
	}

	internal static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase) {
		if (consumePurchaseSucceededEvent != null) {
			consumePurchaseSucceededEvent(purchase);
		}
	}

	internal static void RaiseConsumePurchaseFailed(string error) {
		if (consumePurchaseFailedEvent != null) {
			consumePurchaseFailedEvent(error);
		}
	}
}

public class GooglePurchase {

	public string productId { get; private set; }

	internal GooglePurchase(string productId) {
		this.productId = productId;
	}

	public override string ToString() {
		return "<GooglePurchase> productId: " + productId;
	}
}

public class GoogleSkuInfo {

	public string price { get; }

	public override string ToString() {
		return "<GoogleSkuInfo> price: " + price;
	}
}

namespace Prime31 {

	public static class Utils {

		/// <summary>Prints the object, or each item of a list (an empty list prints nothing).</summary>
		public static void logObject(object obj) {
			if (obj == null) {
				Debug.Log("null");
				return;
			}
			IEnumerable items = obj as IEnumerable;
			if (items != null && !(obj is string)) {
				foreach (object item in items) {
					Debug.Log(item == null ? "null" : item.ToString());
				}
				return;
			}
			Debug.Log(obj.ToString());
		}
	}
}
