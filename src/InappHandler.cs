/*
 * Connects the coin shop to Android in-app billing. Awake hooks the purchase, consume and setup
 * events and loads the store. A successful purchase is consumed straight away, and the consume
 * callback credits coins for that product's SKU. Once billing setup finishes, product details are
 * requested, and both static setup handlers unsubscribe themselves after their first call.
 */
using Objects.Events;
using UnityEngine;
using UnityEngine.UI;

public class InappHandler : MonoBehaviour 
{
	public GameObject ShopScreen;

	public Text CoinTXt;
	static Text[] CostTxt;

	public GameObject NotEnoughCOinsTXt;
	void Awake () {
		CostTxt = new Text[3];
		AndroidInAppPurchaseManager.ActionProductConsumed +=OnProductConsumed;
		// Only successful purchases go on to be consumed. Coins are credited in OnProductConsumed,
		// not here.
		AndroidInAppPurchaseManager.ActionProductPurchased +=(obj) => {
			Debug.Log(obj.purchase.SKU);
			
			if(obj.isSuccess) {
				OnProcessingPurchasedProduct(obj.purchase);
			}
		};
		
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.LoadStore("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		ShowNotEnoughCoins (false);
	}

	 /// <summary>
	 /// Refreshes the balance each time the panel opens, because other screens change it.
	 /// </summary>
	 void OnEnable () {
		CoinTXt.text = PlayerPrefs.GetInt ("coins").ToString ();
	}

	void OnDestroy () {
		AndroidInAppPurchaseManager.ActionProductConsumed -= OnProductConsumed;
	}
	
	
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Consume(purchase.SKU);
	}
	
	private static void OnBillingConnected(BillingResult result) {
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		if(result.isSuccess) {
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.RetrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinished;
			
		}
		Debug.Log("Connection Responce: " + result.response +  " " + result.message);
	}
	
	private static void OnRetrieveProductsFinished(BillingResult result) {
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinished;
		Debug.Log("Product Finished");
		if(result.isSuccess) {
		} else {
		}
		Debug.Log("Connection Responce: " + result.response +  " " + result.message);
	}
	
	/// <summary>
	/// Credits coins per SKU: packofcoins 2000, pouchofcoins 4500, bundleofcoins 10000. A failed
	/// consume or an unknown SKU adds 0, but the balance is still rewritten and redisplayed.
	/// </summary>
	private void OnProductConsumed(BillingResult result) {
		int coins = 0;
		if (result.isSuccess) {
			switch (result.purchase.SKU) {
			case "packofcoins":
				coins = 2000;
				break;
			case "pouchofcoins":
				coins = 4500;
				break;
			case "bundleofcoins":
				coins = 10000;
				break;
			}
		} else {
			
			
		}
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + coins);
		CoinTXt.text = PlayerPrefs.GetInt ("coins").ToString ();
	}
	
	public void OnPurchase(string inappKey ) {
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Purchase(inappKey);
	}
	/// <summary>
	/// GameObject.Find skips inactive objects, so the shop screen comes back only when no active
	/// GameOver object exists. In every case the shortfall message is cleared and this panel
	/// closes.
	/// </summary>
	public void OnClose() {
		if(GameObject.Find("GameOver") == false)        {
			ShopScreen.SetActive(true);
		}
		ShowNotEnoughCoins (false);
		gameObject.SetActive(false);
	}
	public void ShowNotEnoughCoins(bool show) {
		NotEnoughCOinsTXt.SetActive (show);
	}
}
