// Stand-in for the Android Native plug-in's Google Play billing. There is no store here: it answers on a
// later frame, as a store would, and every purchase is unpaid (a failure with the SKU) unless a test
// itself calls PayNextPurchase. Only a paid purchase can be consumed.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class BillingResult
{
	public bool isSuccess;
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;

	internal BillingResult(bool success, string message, string sku = null)
	{
		isSuccess = success;
		response = success ? 0 : 1;
		this.message = message;
		purchase = new GooglePurchaseTemplate { SKU = sku };
	}
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public static Action<BillingResult> ActionBillingSetupFinished, ActionRetrieveProducsFinished, ActionProductPurchased, ActionProductConsumed;
	static bool payNextPurchase;
	readonly HashSet<string> owned = new HashSet<string>();

	public static void PayNextPurchase() { payNextPurchase = true; }

	public void LoadStore(string base64EncodedPublicKey) { Answer(() => ActionBillingSetupFinished, new BillingResult(true, "Billing set up")); }
	public void RetrieveProducDetails() { Answer(() => ActionRetrieveProducsFinished, new BillingResult(true, "Products retrieved")); }

	public void Purchase(string SKU)
	{
		bool paid = payNextPurchase;
		payNextPurchase = false;
		if (paid)
			owned.Add(SKU);
		Answer(() => ActionProductPurchased, new BillingResult(paid, paid ? "Purchased" : "Not paid", SKU));
	}

	public void Consume(string SKU)
	{
		bool consumed = owned.Remove(SKU);
		Answer(() => ActionProductConsumed, new BillingResult(consumed, consumed ? "Consumed" : "Not owned", SKU));
	}

	void Answer(Func<Action<BillingResult>> listeners, BillingResult result) { StartCoroutine(Later(listeners, result)); }

	IEnumerator Later(Func<Action<BillingResult>> listeners, BillingResult result)
	{
		yield return null;
		listeners()?.Invoke(result);
	}
}
