using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a fresh start of the game on the scenes the example builds, driven as the example drives it.
/// </summary>
static class Session
{
	public static void Start(string scene = "gameplay")
	{
		Host.Reset();
		AndroidInAppPurchaseManager.ActionBillingSetupFinished = AndroidInAppPurchaseManager.ActionRetrieveProducsFinished = null;
		AndroidInAppPurchaseManager.ActionProductPurchased = AndroidInAppPurchaseManager.ActionProductConsumed = null;
		GameGlobalVar.m_currentGameState = GameState.Home;
		GameGlobalVar.b_PauseGame = false;
		GameGlobalVar.m_selectedCarType = CarType.normal;
		GameGlobalVar.m_longestDistance = 0;
		AndroidBackBtn.mbEnableBackButton = true;
		typeof(GameOverPanel).GetField("GameOverCounter", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		Scenes.Register();
		SceneManager.LoadScene(scene);
	}

	public static void Home()
	{
		Start();
		Host.RunFrames(1);
		Scenes.Click("Intro", "SkipIntro");
	}

	/// <summary>
	/// A run past the tutorial's first hint, with no traffic, and no patches of road unless asked for.
	/// </summary>
	public static GameManager Run(bool patches = false)
	{
		Home();
		GameObject.Find("Patch").SetActive(patches);
		GameManager gm = Get<GameManager>("GameManager");
		gm.trafficDistance = 1e6f;
		NewRun();
		return gm;
	}

	public static void NewRun()
	{
		Scenes.Click("UI", "StartGame");
		Host.RunFrames(40);
		Tap();
	}

	/// <summary>
	/// A vehicle from the given pool (0 cars, 1 bikes) coming down the car's lane.
	/// </summary>
	public static GameObject Oncoming(GameManager gm, int pool)
	{
		TrafficPoolScript traffic = Get<TrafficPoolScript>("TrafficPool");
		traffic.vehiclePools = new[] { traffic.vehiclePools[pool] };
		traffic.GenerateVehicle();
		GameObject vehicle = traffic.vehiclesActiveInScene[0];
		vehicle.transform.position = new Vector3(gm.mainCar.transform.position.x, 10f, 0f);
		return vehicle;
	}

	public static void OutOfFuel(GameManager gm)
	{
		gm.fuel = 0.01f;
		Host.RunFrames(2);
	}

	// A tap is read in its frame and acts from the next.
	public static void Tap() { Host.PressMouseButton(); Host.RunFrames(2); }
	public static void Escape() { Host.PressKey(KeyCode.Escape); Host.RunFrames(1); }
	public static GameState State { get { return GameGlobalVar.m_currentGameState; } }
	public static bool Shown(string name) { return GameObject.Find(name) != null; }
	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public static void Until(Func<bool> done, int frames = 1200)
	{
		for (int i = 0; i < frames && !done(); i++)
			Host.RunFrames(1);
		Assert.True(done(), "not reached in " + frames + " frames");
	}

	/// <summary>
	/// What the game writes to the log while it acts.
	/// </summary>
	public static string Log(Action act)
	{
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try { act(); } finally { Console.SetOut(console); }
		return log.ToString();
	}
}
