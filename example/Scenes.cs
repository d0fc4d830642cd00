// The host's part that Unity's editor and scene files play in the game: the scenes "logo", "googlelogo"
// and "gameplay" built from code with plain inspector values and blank art, button presses and a one-line
// view of the game.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// logo and googlelogo are each a single object that carries one script.
		Host.RegisterScene("logo", () => Make("Logo").AddComponent<Logoscenescript>());
		Host.RegisterScene("googlelogo", () => Make("GoogleLogo").AddComponent<GoogleLogo>());
		Host.RegisterScene("gameplay", BuildGameplay);
	}

	/// <summary>
	/// A null parent leaves the object at the root, so x and y are then world positions. An object
	/// made inactive here is either a pool template or a hidden panel.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0f, float y = 0f)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, GameObject parent) { return Make(name, parent).AddComponent<Text>(); }

	/// <summary>
	/// This is Make plus one component of type T. With active false the object starts hidden, as
	/// most panels do.
	/// </summary>
	static T With<T>(string name, GameObject parent, bool active = true) where T : Component { return Make(name, parent, active).AddComponent<T>(); }

	/// <summary>
	/// Sizes are in world units, width along x. Every call in this file passes Collider2D.
	/// </summary>
	static T Box<T>(GameObject go, float width, float height, bool trigger) where T : Collider2D
	{
		var box = go.AddComponent<T>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Built inactive so it can serve as the template an ObjectPool copies. GenerateVehicle places
	/// each copy at startPositionY 16.
	/// </summary>
	static GameObject Vehicle(string name, float width, float height)
	{
		GameObject go = Make(name, null, false);
		VehicleScript vehicle = go.AddComponent<VehicleScript>();
		vehicle.startPositionY = 16f;
		vehicle.endPositionY = -20f;
		Box<Collider2D>(go, width, height, false);
		return go;
	}

	/// <summary>
	/// Cops start below the car (y -18 against the car's -12), are tagged Enemy and get the car's
	/// 1.5 by 3 box.
	/// </summary>
	static CopCarScript Cop(string name, float x)
	{
		GameObject go = Make(name, null, true, x, -18f);
		go.tag = "Enemy";
		Box<Collider2D>(go, 1.5f, 3f, false);
		CopCarScript cop = go.AddComponent<CopCarScript>();
		cop.moveSpeed = 0.05f;
		// toPos starts at the spawn point, (x, -18, 0), because the cop is a root object.
		cop.toPos = go.transform.position;
		return cop;
	}

	static void BuildGameplay()
	{
		// Tagged MainCamera so that Camera.main finds it.
		GameObject camera = Make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraShake>();

		GameManager gm = Make("GameManager").AddComponent<GameManager>();
		SFXManager sfx = Make("SFXManager").AddComponent<SFXManager>();
		sfx.buttonSound = sfx.gameObject.AddComponent<AudioSource>();
		sfx.bgMusic = sfx.gameObject.AddComponent<AudioSource>();
		sfx.copSiren = sfx.gameObject.AddComponent<AudioSource>();
		// Four engine sources, one per CarType value, because SFXManager.PlayCarSFX indexes this
		// array by the cast car type.
		sfx.carSounds = Enumerable.Range(0, 4).Select(i => sfx.gameObject.AddComponent<AudioSource>()).ToArray();
		Make("BackButton").AddComponent<AndroidBackBtn>();

		// The car and its chasers.
		GameObject car = Make("MainCar", null, true, 0f, -12f);
		car.tag = "Player";
		MainCarScript mainCar = car.AddComponent<MainCarScript>();
		mainCar.maxMoveSpeed = 10f;
		// The car's x limits are -4 to 4, and the traffic lanes at -3, -1, 1 and 3 lie inside
		// them.
		mainCar.leftAndRightBorders = new Vector2(-4f, 4f);
		car.AddComponent<Animation>();
		Box<Collider2D>(car, 1.5f, 3f, false);
		With<Animation>("Body", car);
		// The tyre is a child one unit below the car's centre. Tyre and patch both carry 3D
		// Collider triggers, while the car, fuel, coins and traffic use Collider2D boxes.
		GameObject tyre = Make("Tyre", car, true, 0f, -1f);
		tyre.tag = "Tyre";
		Collider tyreBox = tyre.AddComponent<Collider>();
		tyreBox.size = new Vector3(1.5f, 0.5f, 1f);
		tyreBox.isTrigger = true;
		mainCar.skidVFX = With<ParticleSystem>("Skid", car);
		mainCar.hitVFX = With<ParticleSystem>("Hit", car);
		mainCar.speedUpVFX = With<ParticleSystem>("SpeedUp", car);
		mainCar.speedUpMud = With<ParticleSystem>("Mud", car, false);
		// One cop on each side of centre at x ±2.81. GameManager and the intro share this array.
		CopCarScript[] cops = { Cop("CopCar1", -2.81f), Cop("CopCar2", 2.81f) };

		// The road, its patch and fuel can, coins and traffic. The patch and the can start high enough not
		// to reach the car where the intro leaves it (y 14) while the tutorial hint holds it there.
		RoadPoolScript road = Make("RoadPool").AddComponent<RoadPoolScript>();
		// The segments sit 25 apart (0, 25, 50), and endPos is one such step below the lowest.
		road.endPos = new Vector3(0f, -25f, 0f);
		road.patchMat = new Material { name = "Patch" };
		// One named blank texture per TerrainType, in declared order. That makes four entries, so
		// GameManager.CreateNewPatch draws a terrain from 0 to 3, since Random.Range excludes the
		// top.
		road.roadTypeTextures = Enum.GetNames(typeof(TerrainType)).Select(n => new Texture2D { name = n }).ToArray();
		road.road1 = Make("Road1", road.gameObject).transform;
		road.road2 = Make("Road2", road.gameObject, true, 0f, 25f).transform;
		road.road3 = Make("Road3", road.gameObject, true, 0f, 50f).transform;
		road.patchScirpt = Make("Patch", null, true, 0f, 25f).AddComponent<PatchScript>();
		road.patchScirpt.startPosition = 25f;
		road.patchScirpt.endPosition = -20f;
		// At 10 wide, from -5 to 5, the patch covers every x the car can reach (-4 to 4).
		Collider patchBox = road.patchScirpt.gameObject.AddComponent<Collider>();
		patchBox.size = new Vector3(10f, 6f, 1f);
		patchBox.isTrigger = true;
		road.fuelScirpt = Make("Fuel", null, true, 0f, 20f).AddComponent<FuelScript>();
		// At GameManager's fuelPerSecond of 2, a full tank of 100 lasts 50 seconds of play.
		road.fuelScirpt.fuelVal = 30f;
		road.fuelScirpt.startPosition = 20f;
		road.fuelScirpt.endPosition = -17f;
		road.fuelScirpt.gameObject.AddComponent<SpriteRenderer>();
		Box<Collider2D>(road.fuelScirpt.gameObject, 1f, 1.5f, true);

		// Coin template, inactive like the vehicles; CoinPool's ObjectPool copies it.
		GameObject coin = Make("Coin", null, false);
		coin.AddComponent<CoinScript>();
		Box<Collider2D>(coin, 1f, 1f, true);
		// GameManager.ResetRun deactivates every coin listed in this pool's coinsActiveInScene.
		CoinPoolScript coins = Make("CoinPool", null, true, 0f, 15f).AddComponent<CoinPoolScript>();
		coins.m_GameManagerScript = gm;
		coins.gameObject.AddComponent<ObjectPool>().pooledObject = coin;

		GameObject bike = Vehicle("Bike", 0.8f, 2f);
		bike.AddComponent<BikeScript>().crashVFX = Make("BikeCrash", null, false);
		TrafficPoolScript traffic = Make("TrafficPool").AddComponent<TrafficPoolScript>();
		traffic.lanes = new[] { -3f, -1f, 1f, 3f };
		// Creates two ObjectPool components on TrafficPool, cars first and bikes second. ToArray
		// runs the Select once, so each prefab gets exactly one pool, and GenerateVehicle picks
		// between the two with equal odds.
		traffic.vehiclePools = new[] { Vehicle("Car", 1.5f, 3f), bike }.Select(prefab => {
			ObjectPool pool = traffic.gameObject.AddComponent<ObjectPool>();
			pool.pooledObject = prefab;
			return pool;
		}).ToArray();

		// The screens.
		GameObject ui = Make("UI");
		UIManager uiManager = ui.AddComponent<UIManager>();
		uiManager.gameManager = gm;
		// Panels start inactive, and UIManager.ShowScreen turns on the ones a state needs.
		uiManager.homePanel = Make("Home", ui, false);
		GameObject hud = uiManager.hudPanel = Make("HUD", ui, false);
		gm.distanceText = Label("Distance", hud);
		gm.coinsText = Label("Coins", hud);
		gm.fuelText = Label("Fuel", hud);
		Make("PauseButton", hud);
		// One button per TerrainType, named normalTyre, mudTyre, sandTyre and snowTyre, in enum
		// order. The tutorial gets all of them.
		GameObject[] tyreButtons = Enum.GetNames(typeof(TerrainType)).Select(n => With<Animator>(n + "Tyre", hud).gameObject).ToArray();
		uiManager.pausePanel = Make("Pause", ui, false);

		InappHandler inapp = With<InappHandler>("Inapp", ui, false);
		uiManager.inappPanel = inapp.gameObject;
		inapp.CoinTXt = Label("Coins", inapp.gameObject);
		inapp.NotEnoughCOinsTXt = Make("NotEnoughCoins", inapp.gameObject);

		RateApplication rate = With<RateApplication>("RateApp", ui, false);
		// Three hidden popups, children of the RateApp panel, in the order Asking, GiveRating,
		// Feedback.
		rate.PopupPanels = new[] { "RateApp_Asking", "RateApp_GiveRating", "RateApp_Feedback" }
			.Select(n => With<Animation>(n, rate.gameObject, false).gameObject).ToArray();

		GameOverPanel gameOver = With<GameOverPanel>("GameOver", ui, false);
		// gm and uiManager hold the same object, so GameManager.GameOver showing it and ShowScreen
		// hiding it act on one panel.
		gm.gameOverPanel = uiManager.gameOverPanel = gameOver.gameObject;
		gameOver.WatchVideoBtn = Make("WatchVideo", gameOver.gameObject);
		gameOver.ContinueBtn = Make("Continue", gameOver.gameObject);
		gameOver.distanceCoveredText = Label("Distance", gameOver.gameObject);
		gameOver.coinsCollectedCoveredText = Label("Coins", gameOver.gameObject);
		gameOver.gameOverCoinsTxt = Label("TotalCoins", gameOver.gameObject);
		gameOver.ContinueCoinsTxt = Label("ContinueCost", gameOver.gameObject);
		gameOver.gameOverText = Label("Title", gameOver.gameObject);
		gameOver.TxtDescription = Make("Description", gameOver.gameObject);
		gameOver.inApp = inapp;
		gameOver.mRateApp = rate;

		CarShopPanel shop = With<CarShopPanel>("CarShop", ui, false);
		// The same object is UIManager's car-shop panel and the in-app panel's ShopScreen.
		GameObject shopObj = uiManager.carShopPanel = inapp.ShopScreen = shop.gameObject;
		shop.Inapp = inapp.gameObject;
		shop.coinsTxt = Label("Coins", shopObj);
		shop.CostTxt = Label("Cost", shopObj);
		shop.nameText = Label("Name", shopObj);
		shop.descriptionText = Label("Description", shopObj);
		shop.LockedText = Label("Locked", shopObj);
		shop.selectedOrselectTextButton = Label("SelectText", shopObj);
		// Costs, names, sprites and descriptions are each four long and in CarType order, so index
		// 2 is sports at 2500 coins.
		shop.carCosts = new[] { 0, 1000, 2500, 5000 };
		shop.CarNames = Enum.GetNames(typeof(CarType));
		shop.carSprites = shop.CarNames.Select(n => new Sprite { name = n }).ToArray();
		shop.Description = new[] { "Your first ride.", "Heavy: crashes through bikes.", "Quick on its feet.", "The fastest." };
		shop.carImage = With<Image>("Car", shopObj);
		shop.Buy = Make("Buy", shopObj);
		shop.Purchased = Make("Purchased", shopObj);
		shop.TryOnce = Make("TryOnce", shopObj);
		shop.PlayBtn = Make("Play", shopObj);
		shop.TickObj = Make("Tick", shopObj);
		shop.leftArrow = Make("LeftArrow", shopObj);
		shop.RightArrow = Make("RightArrow", shopObj);
		// Range(1, 3) yields 1, 2, 3, giving Speed1 to Speed3, and likewise Health1 to Health3.
		shop.SpeedBars = Enumerable.Range(1, 3).Select(i => Make("Speed" + i, shopObj)).ToArray();
		shop.HealthBars = Enumerable.Range(1, 3).Select(i => Make("Health" + i, shopObj)).ToArray();

		uiManager.quitPanel = With<Animation>("Quit", ui, false).gameObject;
		uiManager.quitPanel.AddComponent<ApplicationQuit>();

		// Unlike the panels, the tutorial starts active, so Show lists it among the panels while
		// it is on.
		Tutorial tutorial = gm.tutorial = With<Tutorial>("Tutorial", ui);
		GameObject hint = With<Animation>("Hint", tutorial.gameObject, false).gameObject;
		Label("DESCRIPTION", hint);
		tutorial.ArrObjs = new[] { hint };
		tutorial.ArrTyreObjs = tyreButtons;
		tutorial.DistanceDisplayObj = gm.distanceText.gameObject;
		tutorial.CoinsDisplayObj = gm.coinsText.gameObject;

		gm.roadPool = road;
		gm.coinPool = coins;
		gm.trafficPool = traffic;
		gm.mainCar = mainCar;
		gm.copCars = cops;

		IntroManager intro = Make("Intro").AddComponent<IntroManager>();
		intro.maincar = mainCar;
		// These are the same two cops as gm.copCars, split between the intro's two fields.
		intro.copCarIntro = cops[0];
		intro.copCarMain = cops[1];
		intro.skipBtn = Make("SkipButton", intro.gameObject, false);
		intro.DorletorLogo = Make("Logo", intro.gameObject, false);
		intro.SpeedVfxArr = new[] { With<ParticleSystem>("SpeedLines", intro.gameObject) };
	}

	/// <summary>
	/// A button press: the public method of that name on a component of the active object so named.
	/// </summary>
	public static void Click(string objectName, string method, string arg = null)
	{
		// GameObject.Find matches only active objects, so a button on a hidden panel cannot be
		// pressed.
		GameObject target = GameObject.Find(objectName);
		if (target == null)
			throw new ArgumentException("no active object " + objectName);
		// Components are tried in GetComponents order. The first one whose type has a public
		// method of that name handles the call, and the rest are skipped.
		foreach (MonoBehaviour behaviour in target.GetComponents<MonoBehaviour>())
		{
			MethodInfo handler = behaviour.GetType().GetMethod(method);
			if (handler != null)
			{
				ParameterInfo[] parameters = handler.GetParameters();
				// Each parameter is converted from the same arg with the invariant culture. So
				// "click GameManager ChangeTyre 2" calls ChangeTyre(2) and sets the tyre to sand,
				// while "abc" gives a FormatException that Program reports. DoNotWrapExceptions
				// lets a handler's own exception arrive as itself, not inside a
				// TargetInvocationException.
				handler.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null,
					parameters.Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray(), null);
				return;
			}
		}
		throw new ArgumentException(objectName + " has no button handler " + method);
	}

	public static string Show()
	{
		// Lists the names of UI's direct children whose own active flag is set, in child order.
		// Where there is no UI object, the list is empty.
		GameObject ui = GameObject.Find("UI");
		string panels = ui == null ? "" : string.Join(",", Enumerable.Range(0, ui.transform.childCount)
			.Select(ui.transform.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.name));
		// The state is static, so it shows even in scenes without a GameManager.
		string line = "state=" + GameGlobalVar.m_currentGameState;
		GameObject go = GameObject.Find("GameManager");
		if (go != null)
		{
			GameManager gm = go.GetComponent<GameManager>();
			// Distance and fuel are cut to whole numbers by the int casts, so 12.9 shows as 12,
			// while carx keeps two decimals. total is the coin count PlayerPrefs keeps across
			// runs.
			line += FormattableString.Invariant($" distance={(int)gm.distance} coins={gm.coinsCollected} total={PlayerPrefs.GetInt("coins")} fuel={(int)gm.fuel} carx={gm.mainCar.transform.position.x:0.00} tyre={gm.tyre} terrain={gm.terrain}");
		}
		return line + " panels=" + panels;
	}
}
