/*
 * Button handlers that switch screens. Each one calls ShowScreen, which turns on exactly the
 * panels passed, out of six, and records the state. The handlers then start, pause, continue or
 * reset the run through GameManager. Start sets up the ad and game services when the scene begins.
 */
using UnityEngine;

/// <summary>
/// The screens under "UI" and GameGlobalVar.m_currentGameState, which the back key follows.
/// </summary>
public class UIManager : MonoBehaviour {

	public GameObject homePanel;
	public GameObject hudPanel;
	public GameObject pausePanel;
	public GameObject gameOverPanel;
	public GameObject carShopPanel;
	public GameObject inappPanel;
	public GameObject quitPanel;
	public GameManager gameManager;

	void Start () {
		AdsHandler.instance.Init_UnityVideoAd();
		AdsHandler.instance.Init_FullScreen_AdMob();
		AdsHandler.instance.Init_HouseAdMob();
		GPG_Services.instance.Init();
	}

	/// <summary>
	/// Shows only the given screens and enters the state.
	/// </summary>
	void ShowScreen (GameState state, params GameObject[] screens) {
		// quitPanel is not in this list, so no screen change ever hides it.
		foreach (GameObject panel in new GameObject[] { homePanel, hudPanel, pausePanel, gameOverPanel, carShopPanel, inappPanel }) {
			panel.SetActive(System.Array.IndexOf(screens, panel) >= 0);
		}
		GameGlobalVar.m_currentGameState = state;
	}

	public void AfterIntro () {
		ShowScreen(GameState.Home, homePanel);
	}

	public void StartGame () {
		ShowScreen(GameState.GamePlay, hudPanel);
		// The counter is cleared at a fresh start, not in ContinueGame.
		GameOverPanel.ContinueCounter = 0;
		gameManager.StartRun();
		gameManager.tutorial.OnGameStart();
	}

	public void PauseBtn () {
		// Acts as a toggle: in GamePlay it pauses, in PauseMenu it resumes, and in any other state
		// it does nothing. Resuming passes null as the second screen, which matches no panel, so
		// only the HUD stays on.
		bool pause = GameGlobalVar.m_currentGameState == GameState.GamePlay;
		if (!pause && GameGlobalVar.m_currentGameState != GameState.PauseMenu)
			return;
		GameGlobalVar.b_PauseGame = pause;
		// A timeScale of 0 stops time-driven motion while paused. Home resets it to 1 as well.
		Time.timeScale = pause ? 0f : 1f;
		ShowScreen(pause ? GameState.PauseMenu : GameState.GamePlay, hudPanel, pause ? pausePanel : null);
	}

	public void Home () {
		GameGlobalVar.b_PauseGame = false;
		Time.timeScale = 1f;
		gameManager.ResetRun();
		ShowScreen(GameState.Home, homePanel);
		AdsHandler.instance.ShowIn_HouseAd();
	}

	public void MainMenuButton () {
		ShowScreen(GameState.Home, homePanel);
	}

	public void CarShopButton () {
		ShowScreen(GameState.CarShop, carShopPanel);
	}

	public void ContinueGame () {
		ShowScreen(GameState.GamePlay, hudPanel);
		gameManager.ContinueRun();
	}

	public void ApplicationQuit () {
		quitPanel.SetActive(true);
	}
}
