using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void PauseFreezesTheRunAndResumesIt()
	{
		GameManager gm = Session.Run();
		Session.Escape();
		Assert.Equal(GameState.PauseMenu, Session.State);
		Assert.True(Session.Shown("Pause"));
		Assert.Equal(0f, Time.timeScale);
		float distance = gm.distance;
		Host.RunFrames(60);
		Assert.Equal(distance, gm.distance);

		Scenes.Click("UI", "PauseBtn");
		Host.RunFrames(60);
		Assert.Equal(GameState.GamePlay, Session.State);
		Assert.False(Session.Shown("Pause"));
		Assert.True(gm.distance > distance);
	}

	[Fact]
	public void HomeFromPauseResetsTheRunAndShowsTheHouseAd()
	{
		GameManager gm = Session.Run();
		Host.RunFrames(60);
		Session.Escape();
		Assert.Contains("INHOUSE", Session.Log(() => Scenes.Click("UI", "Home")));
		Assert.Equal(GameState.Home, Session.State);
		Assert.True(Session.Shown("Home"));
		Assert.False(Session.Shown("HUD"));
		Assert.Equal(0f, gm.distance);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void AWatchedVideoPlaysOnAndASkippedOneDoesNot()
	{
		GameManager gm = Session.Run();
		Host.RunFrames(60);
		GameObject vehicle = Session.Oncoming(gm, 0);
		Session.Until(() => Session.State == GameState.GameOver, 600);
		float distance = gm.distance;
		int coins = gm.coinsCollected;

		Advertisement.nextResult = ShowResult.Skipped;
		Scenes.Click("GameOver", "OnWatchVideoBtnClicked");
		Assert.Equal(GameState.GameOver, Session.State);

		Scenes.Click("GameOver", "OnWatchVideoBtnClicked");
		Assert.Equal(GameState.GamePlay, Session.State);
		Assert.False(Session.Shown("GameOver"));
		Assert.Equal(gm.maxFuel, gm.fuel);
		Assert.Equal(distance, gm.distance);
		Assert.Equal(coins, gm.coinsCollected);
		Assert.True(gm.mainCar.GetComponent<Collider2D>().enabled);
		Assert.False(vehicle.activeSelf);
		Assert.All(gm.copCars, cop => Assert.Equal(-18f, cop.toPos.y));
		Host.RunFrames(60);
		Assert.True(gm.distance > distance);
	}

	[Fact]
	public void ContinueCostsNothingByVideoThen25CoinsDoublingAndTooFewCoinsOpenTheShop()
	{
		GameManager gm = Session.Run();
		PlayerPrefs.SetInt("coins", 30);
		Session.OutOfFuel(gm);
		Assert.True(Session.Shown("WatchVideo"));
		Assert.False(Session.Shown("Continue"));
		Scenes.Click("GameOver", "OnWatchVideoBtnClicked");

		Session.OutOfFuel(gm);
		Assert.False(Session.Shown("WatchVideo"));
		Assert.Equal("25", Session.Get<GameOverPanel>("GameOver").ContinueCoinsTxt.text);
		Scenes.Click("GameOver", "ContinuewithCoins");
		Assert.Equal(GameState.GamePlay, Session.State);
		Assert.Equal(5, PlayerPrefs.GetInt("coins"));

		Session.OutOfFuel(gm);
		Assert.Equal("50", Session.Get<GameOverPanel>("GameOver").ContinueCoinsTxt.text);
		Scenes.Click("GameOver", "ContinuewithCoins");
		Assert.Equal(GameState.GameOver, Session.State);
		Assert.True(Session.Shown("Inapp"));
		Assert.True(Session.Shown("NotEnoughCoins"));
		Scenes.Click("Inapp", "OnClose");
		Assert.False(Session.Shown("CarShop"));

		Scenes.Click("UI", "Home");
		Session.NewRun();
		Session.OutOfFuel(gm);
		Assert.True(Session.Shown("WatchVideo"));
	}

	[Fact]
	public void TheCarShopBrowsesBuysAndPlaysTheSelectedCar()
	{
		Session.Home();
		PlayerPrefs.SetInt("coins", 1200);
		Scenes.Click("UI", "CarShopButton");
		Assert.Equal(GameState.CarShop, Session.State);
		CarShopPanel shop = Session.Get<CarShopPanel>("CarShop");
		for (int i = 0; i < 3; i++)
			Scenes.Click("CarShop", "NextButton");
		Scenes.Click("UI", "MainMenuButton");
		Scenes.Click("UI", "CarShopButton");
		Assert.True(Session.Shown("LeftArrow"));
		Assert.False(Session.Shown("RightArrow"));
		Scenes.Click("CarShop", "NextButton");
		Assert.Equal("suv", shop.nameText.text);
		Assert.Equal("1000", shop.CostTxt.text);
		Assert.Equal(3, shop.HealthBars.Count(bar => bar.activeSelf));
		Assert.Equal(1, shop.SpeedBars.Count(bar => bar.activeSelf));
		Scenes.Click("CarShop", "SelectButton");
		Assert.Equal(200, PlayerPrefs.GetInt("coins"));
		Assert.Equal(CarType.suv, GameGlobalVar.m_selectedCarType);

		Scenes.Click("CarShop", "NextButton");
		Scenes.Click("CarShop", "SelectButton");
		Assert.True(Session.Shown("NotEnoughCoins"));
		Assert.Equal(200, PlayerPrefs.GetInt("coins"));
		Scenes.Click("Inapp", "OnClose");
		Scenes.Click("CarShop", "PreviousButton");
		Scenes.Click("CarShop", "StartGame");
		Assert.Equal(GameState.GamePlay, Session.State);
		Assert.False(Session.Shown("CarShop"));
		Assert.Equal(CarType.suv, GameGlobalVar.m_selectedCarType);
	}

	[Fact]
	public void OnlyAPaidPurchaseAddsCoinsAndClosingGoesBackToTheCarShop()
	{
		// The scene loaded again: the coin shop of the load before leaves no handler behind.
		Session.Start();
		for (int load = 0; load < 2; load++)
		{
			SceneManager.LoadScene("gameplay");
			Host.RunFrames(1);
			Scenes.Click("Intro", "SkipIntro");
			Scenes.Click("UI", "CarShopButton");
			Scenes.Click("CarShop", "OnCoinsBtnClicked");
		}
		InappHandler inapp = Session.Get<InappHandler>("Inapp");
		Host.RunFrames(3);
		Scenes.Click("Inapp", "OnPurchase", "packofcoins");
		Host.RunFrames(3);
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));

		AndroidInAppPurchaseManager.PayNextPurchase();
		Scenes.Click("Inapp", "OnPurchase", "pouchofcoins");
		Host.RunFrames(3);
		Assert.Equal(4500, PlayerPrefs.GetInt("coins"));
		Assert.Equal("4500", inapp.CoinTXt.text);
		Scenes.Click("Inapp", "OnClose");
		Assert.True(Session.Shown("CarShop"));
		Assert.False(Session.Shown("Inapp"));
	}

	[Fact]
	public void TheRateDialogComesEveryTenthGameOverUntilRated()
	{
		GameManager gm = Session.Run();
		PlayerPrefValues.RateApplicationCounter = 8;
		Session.OutOfFuel(gm);
		Assert.False(Session.Shown("RateApp"));
		Scenes.Click("GameOver", "OnWatchVideoBtnClicked");
		Session.OutOfFuel(gm);
		Assert.True(Session.Shown("RateApp_Asking"));
		Scenes.Click("RateApp", "OnRateApplicationNoClicked");
		Assert.True(Session.Shown("RateApp_Feedback"));
		Scenes.Click("RateApp", "OnAskmeLaterCLicked");
		Assert.False(Session.Shown("RateApp_Feedback"));
		Session.Escape();
		Assert.False(Session.Shown("RateApp"));

		PlayerPrefValues.RateApplicationCounter = 19;
		Session.NewRun();
		Session.OutOfFuel(gm);
		Scenes.Click("RateApp", "OnRateApplicationYesClicked");
		Assert.True(Session.Shown("RateApp_GiveRating"));
		Assert.Contains("Open URL: " + GameGlobalVar.gameurl, Session.Log(() => Scenes.Click("RateApp", "OnRateApplicationToStore")));
		Assert.False(Session.Shown("RateApp"));

		PlayerPrefValues.RateApplicationCounter = 29;
		Scenes.Click("UI", "Home");
		Session.NewRun();
		Session.OutOfFuel(gm);
		Assert.False(Session.Shown("RateApp"));
	}

	[Fact]
	public void TheQuitDialogClosesOnNoOrBackAndYesQuits()
	{
		GameManager gm = Session.Run();
		Session.OutOfFuel(gm);
		Session.Escape();
		Session.Escape();
		Assert.True(Session.Shown("Quit"));
		Scenes.Click("Quit", "AppQuitNO");
		Assert.False(Session.Shown("Quit"));
		Session.Escape();
		Session.Escape();
		Assert.False(Session.Shown("Quit"));

		Session.Escape();
		string log = Session.Log(() => Scenes.Click("Quit", "AppQuitYES"));
		Assert.True(Host.quit);
		Assert.Contains("quitting after 1st game over", log);
	}

	[Fact]
	public void ShareSendsTheGameUrl()
	{
		GameManager gm = Session.Run();
		Session.OutOfFuel(gm);
		Assert.Contains(GameGlobalVar.gameurl, Session.Log(() => Scenes.Click("GameOver", "OnShareButtonClicked")));
	}

	[Fact]
	public void PlayGamesSignsInBeforeShowingBoardsAndAchievements()
	{
		Session.Start();
		Assert.Contains("GAME SESSION", Session.Log(() => Host.RunFrames(1)));
		string log = Session.Log(() => Scenes.Click("GPG_Services", "ShowLeaderBoard"));
		Assert.Contains("signed in", log);
		Assert.DoesNotContain("Leaderboard", log);
		Assert.Contains("Leaderboard", Session.Log(() => Scenes.Click("GPG_Services", "ShowLeaderBoard")));
		Assert.Contains("Achievements", Session.Log(() => Scenes.Click("GPG_Services", "ShowAchievement")));
		Scenes.Click("GPG_Services", "SignOut");
		Assert.DoesNotContain("Achievements", Session.Log(() => Scenes.Click("GPG_Services", "ShowAchievement")));
		Assert.Contains("+1 button shown", Session.Log(() => Scenes.Click("GPG_Services", "ShowGPlusButton")));
		Assert.Contains("+1 button hidden", Session.Log(() => Scenes.Click("GPG_Services", "HideGPlusButton")));
	}

	[Fact]
	public void TheBackKeyActsByState()
	{
		Session.Home();
		Session.Escape();
		Assert.True(Session.Shown("Quit"));
		Scenes.Click("Quit", "AppQuitNO");
		Scenes.Click("UI", "CarShopButton");
		Session.Escape();
		Assert.Equal(GameState.Home, Session.State);
		Assert.False(Session.Shown("CarShop"));

		GameManager gm = Session.Get<GameManager>("GameManager");
		Scenes.Click("UI", "StartGame");
		Session.Escape();
		Assert.Equal(GameState.GamePlay, Session.State);
		Host.RunFrames(40);
		Session.Tap();
		Session.Escape();
		Assert.Equal(GameState.PauseMenu, Session.State);
		Session.Escape();
		Assert.Equal(GameState.GamePlay, Session.State);
		Session.OutOfFuel(gm);
		Session.Escape();
		Assert.Equal(GameState.Home, Session.State);
		Assert.False(Session.Shown("GameOver"));
	}
}
