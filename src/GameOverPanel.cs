/*
 * Fills the game-over screen with the run's distance, coins collected and total balance, and
 * offers a continue, either by rewarded video or by paying coins. The static ContinueCounter
 * counts continues: with none used the video is offered, afterwards only the paid button appears.
 * Each enable also counts the game over, sends an analytics event for the loss reason stored under
 * gameovertext, and may open the rating prompt.
 */
using UnityEngine;
using UnityEngine.UI;
using Objects.Events;

public class GameOverPanel : MonoBehaviour {
	
	public GameObject WatchVideoBtn;
	public GameObject ContinueBtn;
	public InappHandler inApp;

	public Text distanceCoveredText;
	public Text coinsCollectedCoveredText;
	public Text gameOverCoinsTxt;
	public Text ContinueCoinsTxt;
	public Text gameOverText;
	/// <summary>
	/// Static and reset in Awake, so it keeps its count while the panel is disabled and re-enabled.
	/// </summary>
	public static int ContinueCounter = 0;
	/// <summary>
	/// Counts game overs for the session. OnApplicationQuit uses it to report players who quit
	/// after their first game over.
	/// </summary>
	static int GameOverCounter = 0;
	int iCoinsToContinue;
	
	GameManager mGamemanager;
	UIManager mUIManager;
	public RateApplication mRateApp;
	public GameObject TxtDescription;

	int iMinContinueCost = 25;
	int iAdShowCounter = 2;

	void Awake () {
		mGamemanager = GameObject.Find("GameManager").GetComponent<GameManager>();
		mUIManager = GameObject.Find("UI").GetComponent<UIManager>();
		ContinueCounter = 0;
	}
	
	void OnEnable () {
		AdsHandler.instance.RequestFullScreenAd();
		AdsHandler.AfterWatchVideo += AfterWatchVideo;
		// With no continue used, the video button is offered and the price is reset to the base.
		// After a continue, only the coin button is shown.
		if (ContinueCounter > 0) {
			WatchVideoBtn.SetActive(false);
			ContinueBtn.SetActive(true);
		} else {
			WatchVideoBtn.SetActive(true);
			ContinueBtn.SetActive(false);
			iCoinsToContinue = iMinContinueCost;
		}
		
		// Sets the price schedule by continue count. With 0 or 1 the price is 25, and each higher
		// count doubles the previous price: 25, 50, 100 for counts 1, 2, 3.
		if (ContinueCounter > 1) {
			iCoinsToContinue = iCoinsToContinue*2;
		} else if (ContinueCounter == 1) {
			iCoinsToContinue = iMinContinueCost;
		}
		ContinueCoinsTxt.text = iCoinsToContinue.ToString();
		distanceCoveredText.text = ( (int) mGamemanager.distance).ToString();
		coinsCollectedCoveredText.text = mGamemanager.coinsCollected.ToString();
		gameOverCoinsTxt.text = PlayerPrefs.GetInt ("coins").ToString ();
		gameOverText.text = PlayerPrefs.GetString ("gameovertext", "GAME OVER");
		GameOverCounter++;
		CheckRateApp();
		GameOverDescription ();
		// The description object appears only when the balance is above 1000 coins.
		if (PlayerPrefs.GetInt ("coins") > 1000) {
			TxtDescription.SetActive (true);
		} else {
			TxtDescription.SetActive (false);
		}
		PlayerPrefValues.AutoAdsCounter++;
	}
	void OnDisable () {
		AdsHandler.AfterWatchVideo -= AfterWatchVideo;
	}
	
	void CheckRateApp () {
		if (PlayerPrefValues.RateAppFirstTime == 0) {
			PlayerPrefValues.RateApplicationCounter++;
			// While RateAppFirstTime is 0, each game over raises the counter, and the rating view
			// opens on the 10th, 20th and each later multiple of ten.
			if (PlayerPrefValues.RateApplicationCounter > 0 && PlayerPrefValues.RateApplicationCounter % 10 == 0 ) {
				mRateApp.gameObject.SetActive(true);
				mRateApp.ShowRateAppplication();
			}
		} 
	}

	/// <summary>
	/// Maps the stored loss reason to one of three analytics events. Any text other than the two
	/// known reasons is reported as OTHERS.
	/// </summary>
	void GameOverDescription () {
		string gameovertxt = PlayerPrefs.GetString ("gameovertext");
		if(gameovertxt == "Low On Fuel") {
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("No.of people losing due to low fuel", "NO FUEL", null);
		} else if (gameovertxt == "Use Right Tyre") {
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("No.of people losing because of not pressing the right tyre", "TYRE", null);
		} else {
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("No.of people losing because of any other condition", "OTHERS", null);
		}

	}
	
	public void ContinuewithCoins() { 
		AndroidGoogleAnalytics ga = SA_Singleton<AndroidGoogleAnalytics>.Instance;
		ga.SendEvent("No.of people using Continue option ", "CONTINUE BUTTON", "COINS");
		ga.SendEvent("No.of people using Continue option more than 2 times ", "CONTINUE BUTTON", null);
		SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
		int val = PlayerPrefs.GetInt ("coins");
		// Paying deducts the price, resumes play and raises ContinueCounter, which raises the next
		// price. Without enough coins, the in-app panel opens with the shortfall message instead.
		if (val >= iCoinsToContinue) {
			PlayerPrefs.SetInt ("coins", val - iCoinsToContinue);
			mUIManager.ContinueGame ();
			ContinueCounter++;
		} else {
			Debug.Log ("Not Enough Coins");
			inApp.gameObject.SetActive(true);
			inApp.ShowNotEnoughCoins(true);
		}
	}

	public void OnWatchVideoBtnClicked(){
		SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
		AdsHandler.instance.ShowUnityVideoAd();
	}

	/// <summary>
	/// Runs when AdsHandler reports a finished video while this panel is enabled. A video continue
	/// also raises ContinueCounter, so the next game over shows the coin button.
	/// </summary>
	void AfterWatchVideo() {
		SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("No.of people using Continue option ", "CONTINUE BUTTON", "WATCHED VIDEO");
		mUIManager.ContinueGame ();
		ContinueCounter++;
	}
	
	public void OnShareButtonClicked() {
		SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
		// The share text ends with GameGlobalVar.gameurl.
		AndroidSocialGate.StartShareIntent("COP ESCAPE", "Just had an ultimate car chase on the highway. Experience the thrill in Cop Escape. "+ GameGlobalVar.gameurl , string.Empty);

	}
	void OnApplicationQuit () {
		if (GameOverCounter <= 1) {
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent("No.of people quitting after 1st game over", "GAME QUIT", null);
		}
	}
}
