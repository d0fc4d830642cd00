/*
 * Drives the car shop screen: it steps through a fixed list of cars by index and shows each car's
 * picture, name, description, cost and stat bars. The player can select a car they own, buy a
 * locked one with coins, or play one run in a locked car after a rewarded video. Ownership is
 * stored in PlayerPrefs keys of the form car + index + brought, the balance under coins and the
 * chosen car under m_selectedCarType. Each action writes these keys and then calls UpdateDetails,
 * which redraws the screen from them. highlightedCar is the car being viewed and selectedCar the
 * car in use.
 */
using UnityEngine;
using UnityEngine.UI;
using Objects.Events;

public class CarShopPanel : MonoBehaviour {
	
	public Text coinsTxt;
	public Text CostTxt;
	
	public Text nameText;
	public Text descriptionText;
	public Text LockedText;
	public Text selectedOrselectTextButton;
	
	/// <summary>
	/// Parallel to carSprites, CarNames and Description. Each must have an entry for every index
	/// highlightedCar can reach, since UpdateDetails reads all four at that index.
	/// </summary>
	public int[] carCosts;
	public Sprite[] carSprites;
	public string[] CarNames;
	public string[] Description;	
	public Image carImage;
	
	public GameObject Buy;
	public GameObject Purchased;
	public GameObject TryOnce;
	public GameObject Inapp;
	public GameObject PlayBtn;
	
	public GameObject[] SpeedBars;
	public GameObject[] HealthBars;
	
	public GameObject leftArrow;
	public GameObject RightArrow;
	
	/// <summary>
	/// selectedCar is the car the game will use. highlightedCar is only the car on display, and it
	/// can differ until SelectButton or WatchedVideo copies it across.
	/// </summary>
	int selectedCar;
	public int highlightedCar;
	/// <summary>
	/// Upper bound that NextButton allows for highlightedCar, so the arrows reach car indices 0 to
	/// 3.
	/// </summary>
	int endPosition = 3;
	UIManager mUIManager;
	GameManager mGamemanager;

	public GameObject TickObj;
	
	void Awake () {
		// Looks up the UI and GameManager objects by name once. OnEnable and the button handlers
		// rely on these two references.
		mUIManager = GameObject.Find("UI").GetComponent<UIManager>();
		mGamemanager = GameObject.Find("GameManager").GetComponent<GameManager>();
		AdsHandler.instance.Init_UnityVideoAd();
	}

	void OnEnable () {
		mGamemanager.ResetDefaultCar();
		// Car 0 is marked owned on every enable, so the starting car can always be selected
		// without a purchase.
		PlayerPrefs.SetInt("car" + 0 + "brought" , 1);
		selectedCar = PlayerPrefs.GetInt ("m_selectedCarType", 0);
		highlightedCar = selectedCar;
		UpdateDetails ();
		// Subscribed here and removed in OnDisable, so a finished rewarded video only reaches
		// WatchedVideo while the shop is open.
		AdsHandler.AfterWatchVideo += WatchedVideo;
		leftArrow.SetActive(true);
		RightArrow.SetActive(true);
		// Sets arrow visibility at the ends of the list: leftArrow hides on the last sprite index
		// and RightArrow hides on car 0.
		if (highlightedCar >= carSprites.Length-1) {
			leftArrow.SetActive(false);
		}
		if (highlightedCar <= 0) {
			RightArrow.SetActive(false);
		}
	}
	
	void OnDisable () {
		AdsHandler.AfterWatchVideo -= WatchedVideo;
	}
	
	public void PreviousButton () {
		leftArrow.SetActive (true);
		SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
		
		// Stays at 0 when already at the first car. The arrow is hidden only after the redraw.
		if (highlightedCar > 0) {
			highlightedCar--;
		}
		UpdateDetails ();
		Debug.Log (highlightedCar);
		if (highlightedCar <= 0) {
			RightArrow.SetActive(false);
		}
	}
	
	public void NextButton () {
		RightArrow.SetActive (true);
		SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
		// Clamped by endPosition rather than the array length. For example, with four sprites,
		// pressing on car 2 moves to 3 and hides leftArrow because 3 >= 4-1.
		if (highlightedCar < endPosition) {
			highlightedCar++;
		}
		Debug.Log (highlightedCar);
		if (highlightedCar >= carSprites.Length-1) {
			leftArrow.SetActive(false);
		}
		UpdateDetails ();
	}
	
	public void SelectButton () {
		SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
		// Has three outcomes. An owned car is simply selected. An affordable car is paid for,
		// marked owned and selected; with 500 coins and a cost of 300, the balance becomes 200 and
		// the car's key becomes 1. Otherwise the in-app panel opens showing the not-enough-coins
		// message.
		if (PlayerPrefs.GetInt ("car" + highlightedCar + "brought") == 1) {
			selectedCar = highlightedCar;
			// The choice is stored in GameGlobalVar for the current session and in PlayerPrefs so
			// that OnEnable restores it next time.
			GameGlobalVar.m_selectedCarType = (CarType)selectedCar;
			PlayerPrefs.SetInt ("m_selectedCarType", selectedCar);
			
		} else if (carCosts [highlightedCar] <= PlayerPrefs.GetInt ("coins")) {
			
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - carCosts [highlightedCar]);
			PlayerPrefs.SetInt ("car" + highlightedCar + "brought", 1);
			selectedCar = highlightedCar;
			GameGlobalVar.m_selectedCarType = (CarType)selectedCar;
			PlayerPrefs.SetInt ("m_selectedCarType", selectedCar);
			coinsTxt.text = PlayerPrefs.GetInt ("coins").ToString ();
		} else {
			Debug.Log ("Not Enough money");
			Inapp.SetActive(true);
			Inapp.GetComponent<InappHandler>().ShowNotEnoughCoins(true);
		}
		UpdateDetails ();
	}

	/// <summary>
	/// Redraws every widget from PlayerPrefs and highlightedCar. Owned cars show cost 0 and the
	/// select or selected label, with the tick and Play shown only for the car in use. Locked cars
	/// show their price, Buy, TryOnce and the Locked label.
	/// </summary>
	void UpdateDetails () {
		LockedText.text = string.Empty;
		coinsTxt.text = PlayerPrefs.GetInt ("coins").ToString ();
		carImage.sprite = carSprites [highlightedCar];
		nameText.text = CarNames [highlightedCar];
		descriptionText.text = Description [highlightedCar];
		if (PlayerPrefs.GetInt ("car" + highlightedCar + "brought") == 1) {
			CostTxt.text = "0";
			TryOnce.SetActive(false);
			Buy.SetActive (false);
			Purchased.SetActive(true);
			if (selectedCar == highlightedCar) {
				selectedOrselectTextButton.text = "SELECTED";
				TickObj.SetActive(true);
				PlayBtn.SetActive(true);
			} else {
				TickObj.SetActive(false);
				PlayBtn.SetActive(false);
				selectedOrselectTextButton.text = "SELECT";
			}
			
		} else {
			PlayBtn.SetActive(false);
			TryOnce.SetActive(true);
			LockedText.text = "Locked";
			Buy.SetActive(true);
			TickObj.SetActive(false);
			Purchased.SetActive(false);	
			CostTxt.text = carCosts [highlightedCar].ToString ();
		}
			UpdateSpeedBarAndHealthUI();
	}
	
	/// <summary>
	/// Only starts the video. The car is applied later in WatchedVideo, when AdsHandler raises
	/// AfterWatchVideo.
	/// </summary>
	public void TryOnceBtn() {
		SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
		AdsHandler.instance.ShowUnityVideoAd();
	}
	
	/// <summary>
	/// Selects the highlighted car without setting its brought key or spending coins, then starts
	/// the game. A locked car is used for that run without being bought.
	/// </summary>
	void WatchedVideo() {
		selectedCar = highlightedCar;
		GameGlobalVar.m_selectedCarType = (CarType)selectedCar;
		PlayerPrefs.SetInt ("m_selectedCarType", selectedCar);
		mUIManager.StartGame();
	}
	
	public void StartGame() {
		mGamemanager.ResetDefaultCar();
		mUIManager.StartGame();
	}
	
	/// <summary>
	/// Gives each car index a fixed speed and health rating and lights that many bars of each; car
	/// 1, for example, gets one speed bar and three health bars. Any index above 3 leaves both
	/// ratings at 0, which hides every bar.
	/// </summary>
	void UpdateSpeedBarAndHealthUI () {
		
		int speedStrength = 0;
		int healthStrength = 0;
		switch (highlightedCar) {
		case 0:
			speedStrength = 1;
			healthStrength = 1;
			break;
		case 1:
			speedStrength = 1;
			healthStrength = 3;
			break;
		case 2:
			speedStrength = 2;
			healthStrength = 2;
			break;
		case 3:
			speedStrength = 3;
			healthStrength = 2;
			break;
		default:
			break;
		}
		
		for (int i=0; i<SpeedBars.Length; i++) {
			if (i < speedStrength) {
				SpeedBars[i].SetActive(true);
			} else {
				SpeedBars[i].SetActive(false);
			}
		}
		
		for (int i=0; i<HealthBars.Length; i++) {
			if (i < healthStrength) {
				HealthBars[i].SetActive(true);
			} else {
				HealthBars[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Swaps the shop for the in-app panel. InappHandler.OnClose reopens ShopScreen when no
	/// GameOver object is found.
	/// </summary>
	public void OnCoinsBtnClicked () {
		gameObject.SetActive (false);
		Inapp.SetActive(true);
	}
}
