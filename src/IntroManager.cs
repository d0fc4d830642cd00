/*
 * Plays the opening sequence as a timed coroutine. A logo shows for three seconds, then the player
 * car drives in and weaves while two cop cars chase it, and finally every car speeds off before
 * control passes to UIManager.AfterIntro. SkipIntro stops this coroutine and the main car's, puts
 * the cars straight into their game-start state and calls AfterIntro itself. The skip button shows
 * only once GameIntro is 1, which the full sequence sets at its end.
 */
using UnityEngine;
using System.Collections;
using Objects.Events;

public class IntroManager : MonoBehaviour {
	public CopCarScript copCarIntro;
	public CopCarScript copCarMain;
	public MainCarScript maincar;

	UIManager mUIManager;

	public GameObject skipBtn;
	public GameObject DorletorLogo;
	public ParticleSystem[] SpeedVfxArr;
	/// <summary>
	/// Start this instance.
	/// </summary>
	///
	IEnumerator Start () {
		SA_Singleton<SFXManager>.Instance.PlayBGMusic();

		mUIManager = GameObject.Find("UI").GetComponent<UIManager>();
		DorletorLogo.SetActive(true);
		yield return new WaitForSeconds (3f);
		DorletorLogo.SetActive(false);
		if (PlayerPrefValues.GameIntro == 0) {
			skipBtn.SetActive (false);
		} else {
			skipBtn.SetActive (true);
		}
		SA_Singleton<SFXManager>.Instance.PlayCarSFX(CarType.normal);
		// Each step issues movement commands and then waits, so the yield times set the
		// choreography, about ten seconds in total after the logo.
		maincar.MoveToYPos (0.8f,6);
		yield return new WaitForSeconds (3f);
		maincar.MoveRight ();
		copCarIntro.ResetXpos (-2.81f);
		copCarMain.ResetXpos (2.81f);
		copCarIntro.MoveToPos (-7f);
		copCarMain.MoveToPos (-7f);
		
		SA_Singleton<SFXManager>.Instance.PlayCopSoundChasingSFX();
		yield return new WaitForSeconds (1f);
		maincar.MoveLeft ();
		copCarIntro.MoveToPos (-6f);
		copCarMain.MoveToPos (-8f);
		yield return new WaitForSeconds (1f);
		
		copCarIntro.MoveToPos (-8f);
		copCarMain.MoveToPos (-6f);
		yield return new WaitForSeconds (1f);

		
		maincar.MoveMiddle ();
		copCarIntro.MoveToPos (-6f);
		copCarMain.MoveToPos (-6f);
		yield return new WaitForSeconds (2f);
		
		// Simulate advances the speed effect by one second before Play, so it starts already
		// filled.
		SpeedVfxArr [0].Simulate (1f);
		SpeedVfxArr [0].Play ();
		maincar.MoveToYPos (14,15);
		copCarIntro.ReduceSpeed ();
		copCarMain.ReduceSpeed ();
		copCarMain.MoveToPos (14f);
		copCarIntro.MoveToPos (14f);
		yield return new WaitForSeconds (2f);
		Debug.Log("Complete Logo");
		
		// Cop speeds are restored and the cars reset. The main car's coroutines are stopped so
		// nothing keeps moving it after the handover.
		mUIManager.AfterIntro();
		copCarIntro.ResetCopSpeed();
		copCarMain.ResetCopSpeed();
		copCarMain.Reset ();
		copCarIntro.Reset ();
		skipBtn.SetActive (false);
		maincar.StopAllCoroutines ();
		PlayerPrefValues.GameIntro = 1;
	}
	/// <summary>
	/// Marks both cop cars as started, puts the main car at the origin and starts its game state.
	/// </summary>
	public void SkipIntro () {
		maincar.StopAllCoroutines ();
		StopAllCoroutines ();
		SA_Singleton<SFXManager>.Instance.PlayButtonSFX();
		copCarMain.gameStarted = true;
		copCarIntro.gameStarted = true;
		maincar.transform.position = Vector3.zero;
		skipBtn.SetActive (false);
		maincar.GameStarted ();
		copCarMain.MoveBackLittleBit ();
		copCarIntro.MoveBackLittleBit ();
		mUIManager.AfterIntro();
		copCarIntro.ResetCopSpeed();
		copCarMain.ResetCopSpeed();
	}
}
