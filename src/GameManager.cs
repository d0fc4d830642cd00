using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The run: distance, coins, fuel, the tyre against the patches of road, traffic and the game over.
/// </summary>
public class GameManager : MonoBehaviour {

	public RoadPoolScript roadPool;
	public CoinPoolScript coinPool;
	public TrafficPoolScript trafficPool;
	public MainCarScript mainCar;
	public CopCarScript[] copCars;
	public Tutorial tutorial;
	public GameObject gameOverPanel;
	public Text distanceText;
	public Text coinsText;
	public Text fuelText;

	public float startSpeed = 9f;
	public float speedStep = 1f;
	public float maxSpeed = 18f;
	public float speedUpDistance = 300f;
	public float coinsDistance = 60f;
	public float trafficDistance = 40f;
	public float maxFuel = 100f;
	public float fuelPerSecond = 2f;

	public float distance;
	public int coinsCollected;
	public float fuel;
	public bool bfuelTankMissed;
	public bool bHittedWithObstacle;
	public TerrainType tyre;
	/// <summary>
	/// Terrain of the patch now on its way down the road.
	/// </summary>
	public TerrainType terrain;
	bool tyreOnPatch;
	float speed;
	float nextSpeedUp;
	float nextCoins;
	float nextTraffic;

	void Update () {
		if (GameGlobalVar.m_currentGameState != GameState.GamePlay || GameGlobalVar.b_PauseGame)
			return;
		distance += speed * Time.deltaTime;
		fuel -= fuelPerSecond * Time.deltaTime;
		if (distance >= nextCoins) {
			coinPool.GenerateCoins();
			nextCoins += coinsDistance;
		}
		if (distance >= nextTraffic) {
			trafficPool.GenerateVehicle();
			nextTraffic += trafficDistance;
		}
		if (distance >= nextSpeedUp) {
			ChangeSpeed(Mathf.Min(speed + speedStep, maxSpeed));
			mainCar.PlaySpeedUpVFX();
			nextSpeedUp += speedUpDistance;
		}
		distanceText.text = ((int)distance).ToString();
		coinsText.text = coinsCollected.ToString();
		fuelText.text = ((int)fuel).ToString();
		if (fuel <= 0f) {
			GameOver("Low On Fuel");
		} else if (tyreOnPatch && tyre != terrain) {
			mainCar.PlayCarSpinOut();
			GameOver("Use Right Tyre");
		}
	}

	void ChangeSpeed (float newSpeed) {
		speed = newSpeed;
		roadPool.ChangeRoadSpeed(speed);
		coinPool.ChangeCoinSpeeds(speed);
		trafficPool.moveSpeed = speed / 2f;
	}

	/// <summary>
	/// Clears the run: counters, fuel, tyre, road, coins, traffic and cops.
	/// </summary>
	public void ResetRun () {
		distance = 0f;
		coinsCollected = 0;
		fuel = maxFuel;
		bfuelTankMissed = false;
		bHittedWithObstacle = false;
		tyre = TerrainType.normal;
		roadPool.Reset();
		foreach (GameObject coin in coinPool.coinsActiveInScene) {
			coin.SetActive(false);
		}
		coinPool.coinsActiveInScene.Clear();
		trafficPool.ClearVehicles();
		foreach (CopCarScript cop in copCars) {
			cop.Reset();
		}
	}

	public void StartRun () {
		ResetRun();
		ChangeSpeed(startSpeed);
		nextSpeedUp = speedUpDistance;
		nextCoins = 0f;
		nextTraffic = trafficDistance;
		foreach (CopCarScript cop in copCars) {
			cop.gameStarted = true;
		}
		Drive();
	}

	/// <summary>
	/// Plays on after a game over, from the same distance and coins, with a full tank and no traffic.
	/// </summary>
	public void ContinueRun () {
		fuel = maxFuel;
		roadPool.Reset();
		trafficPool.ClearVehicles();
		foreach (CopCarScript cop in copCars) {
			cop.MoveBackLittleBit();
		}
		Drive();
	}

	void Drive () {
		CreateNewFuel();
		CreateNewPatch();
		mainCar.GetComponent<Collider2D>().enabled = true;
		mainCar.GameStarted();
	}

	public void UpdateCoins (int val) {
		coinsCollected += val;
		PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + val);
	}

	public void UpdateFuel (float val) {
		fuel = Mathf.Min(fuel + val, maxFuel);
	}

	public void CreateNewFuel () {
		roadPool.CreateFuel();
	}

	public void CreateNewPatch () {
		terrain = (TerrainType)Random.Range(0, roadPool.roadTypeTextures.Length);
		roadPool.ChangeRoadType(terrain);
	}

	/// <summary>
	/// Tyre button handler: the TerrainType index of the tyre to drive on.
	/// </summary>
	public void ChangeTyre (int tyreType) {
		tyre = (TerrainType)tyreType;
	}

	public void TyreEntered () {
		if (GameGlobalVar.m_currentGameState != GameState.GamePlay)
			return;
		tyreOnPatch = true;
		tutorial.TyreEntered((int)terrain);
		mainCar.PlayBumpingVFX();
		if (terrain == TerrainType.mud) {
			mainCar.PlayMUDvfx(true);
		}
	}

	public void TyreExit () {
		tyreOnPatch = false;
		mainCar.StopBumpingVFX();
		mainCar.PlayMUDvfx(false);
	}

	public void PlayerCarHit () {
		GameOver("GAME OVER");
	}

	void GameOver (string reason) {
		if (GameGlobalVar.m_currentGameState != GameState.GamePlay)
			return;
		PlayerPrefs.SetString("gameovertext", reason);
		GameGlobalVar.m_currentGameState = GameState.GameOver;
		mainCar.GameOver();
		foreach (CopCarScript cop in copCars) {
			cop.UpdateAdvantage(0);
		}
		if ((int)distance > GameGlobalVar.m_longestDistance) {
			GameGlobalVar.m_longestDistance = (int)distance;
			PlayerPrefs.SetInt("m_longestDistance", GameGlobalVar.m_longestDistance);
		}
		GPG_Services.instance.SubmitScore((int)distance);
		gameOverPanel.SetActive(true);
	}

	/// <summary>
	/// A car tried once through the video and not bought is not kept: the selection falls back to car 0.
	/// </summary>
	public void ResetDefaultCar () {
		if (PlayerPrefs.GetInt("car" + PlayerPrefs.GetInt("m_selectedCarType", 0) + "brought") != 1) {
			PlayerPrefs.SetInt("m_selectedCarType", 0);
			GameGlobalVar.m_selectedCarType = CarType.normal;
		}
	}
}
