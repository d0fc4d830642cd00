using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
	[Fact]
	public void TheTutorialHintPausesTheRunAndTiltSteersBetweenTheBorders()
	{
		Session.Start();
		Session.Until(() => Session.Shown("Home"));
		Host.RunFrames(60);
		GameManager gm = Session.Get<GameManager>("GameManager");
		Scenes.Click("UI", "StartGame");
		Host.RunFrames(60);
		Assert.Equal(GameState.GamePlay, Session.State);
		Assert.True(Session.Shown("Hint"));
		Assert.Equal(0f, gm.distance);

		Session.Tap();
		Host.SetTilt(1f);
		Host.RunFrames(60);
		Assert.False(Session.Shown("Hint"));
		Assert.Equal(4f, gm.mainCar.transform.position.x);
		Host.SetTilt(-1f);
		Host.RunFrames(60);
		Assert.Equal(-4f, gm.mainCar.transform.position.x);
		Assert.True(gm.distance > 10f);
	}

	[Fact]
	public void CoinsTouchedByTheCarCount()
	{
		GameManager gm = Session.Run();
		PlayerPrefs.SetInt("coins", 5);
		CoinPoolScript coins = Session.Get<CoinPoolScript>("CoinPool");
		gm.mainCar.transform.position = new Vector3(coins.coinsActiveInScene[0].transform.position.x, -3f, 0f);
		Host.RunFrames(300);
		Assert.Equal(10, gm.coinsCollected);
		Assert.Equal(15, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void FuelDrainsACanRefillsItAndRunningOutEndsTheRun()
	{
		GameManager gm = Session.Run();
		Host.RunFrames(60);
		Assert.InRange(gm.fuel, 90f, 99f);

		gm.fuel = 90f;
		Transform can = GameObject.Find("Fuel").transform;
		can.position = new Vector3(gm.mainCar.transform.position.x, can.position.y, 0f);
		Session.Until(() => gm.fuel > 95f, 300);
		Assert.InRange(gm.fuel, 99f, gm.maxFuel);

		gm.coinsCollected = 7;
		Session.OutOfFuel(gm);
		Assert.Equal(GameState.GameOver, Session.State);
		Assert.Equal("Low On Fuel", PlayerPrefs.GetString("gameovertext"));
		GameOverPanel panel = Session.Get<GameOverPanel>("GameOver");
		Assert.Equal(((int)gm.distance).ToString(), panel.distanceCoveredText.text);
		Assert.Equal("7", panel.coinsCollectedCoveredText.text);
		Assert.Equal("Low On Fuel", panel.gameOverText.text);
	}

	[Fact]
	public void APatchNeedsTheRightTyreAndTheFirstOneShowsTheTyreStep()
	{
		GameManager gm = Session.Run(patches: true);
		Scenes.Click("GameManager", "ChangeTyre", ((int)gm.terrain).ToString());
		Session.Until(() => Session.Shown("Hint"));
		Assert.True(GameGlobalVar.b_PauseGame);
		Session.Tap();
		Host.RunFrames(200);
		Assert.Equal(GameState.GamePlay, Session.State);

		gm.ChangeTyre(((int)gm.terrain + 1) % 4);
		Session.Until(() => Session.State == GameState.GameOver);
		Assert.Equal("Use Right Tyre", PlayerPrefs.GetString("gameovertext"));
	}

	[Fact]
	public void OnTheNormalRoadAnyTyreGoes()
	{
		GameManager gm = Session.Run();
		gm.ChangeTyre(((int)gm.terrain + 1) % 4);
		Host.RunFrames(300);
		Assert.Equal(GameState.GamePlay, Session.State);
	}

	[Fact]
	public void AHitEndsTheRunButAnSuvCrashesBikes()
	{
		GameManager gm = Session.Run();
		Session.Oncoming(gm, 0);
		Session.Until(() => Session.State == GameState.GameOver, 600);
		Assert.Equal("GAME OVER", PlayerPrefs.GetString("gameovertext"));

		gm = Session.Run();
		GameGlobalVar.m_selectedCarType = CarType.suv;
		GameObject bike = Session.Oncoming(gm, 1);
		Session.Until(() => !bike.activeSelf, 600);
		Assert.True(gm.bHittedWithObstacle);
		Host.RunFrames(10);
		Assert.Equal(GameState.GamePlay, Session.State);
	}

	[Fact]
	public void TheLongestDistanceAndTheBestScoreAreKept()
	{
		GameManager gm = Session.Run();
		Host.RunFrames(300);
		Session.OutOfFuel(gm);
		int longest = (int)gm.distance;
		Assert.Equal(longest, GameGlobalVar.m_longestDistance);

		Scenes.Click("UI", "Home");
		Session.NewRun();
		Session.OutOfFuel(gm);
		Assert.True(gm.distance < longest);
		Assert.Equal(longest, PlayerPrefs.GetInt("m_longestDistance"));
		Scenes.Click("GPG_Services", "SignIn");
		Assert.Contains("best " + longest, Session.Log(() => Scenes.Click("GPG_Services", "ShowLeaderBoard")));
	}

	[Fact]
	public void ATriedCarThatIsNotBoughtFallsBackToTheFirstCar()
	{
		Session.Home();
		PlayerPrefs.SetInt("car1brought", 1);
		PlayerPrefs.SetInt("m_selectedCarType", 1);
		Scenes.Click("UI", "CarShopButton");
		Assert.Equal(1, PlayerPrefs.GetInt("m_selectedCarType"));

		Scenes.Click("CarShop", "NextButton");
		Scenes.Click("CarShop", "TryOnceBtn");
		Assert.Equal(GameState.GamePlay, Session.State);
		Assert.Equal(CarType.sports, GameGlobalVar.m_selectedCarType);
		Scenes.Click("UI", "Home");
		Scenes.Click("UI", "CarShopButton");
		Assert.Equal(0, PlayerPrefs.GetInt("m_selectedCarType"));
		Assert.Equal(CarType.normal, GameGlobalVar.m_selectedCarType);
	}
}
