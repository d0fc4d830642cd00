/*
 * Shows tutorial overlays that freeze play until the player taps. OnGameStart runs Start1: on the
 * first play it reveals every overlay half a second apart, later plays show only the first. It
 * then sets timeScale to 0, mutes the car and pulses a tyre icon. Update waits for a tap to hide
 * the overlays and restore time, sound, the HUD and the back button. TyreEntered repeats this once
 * with new text and records the tutorial as done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Objects.Events;

public class Tutorial : MonoBehaviour {
	public GameObject[] ArrObjs;
	public GameObject[] ArrTyreObjs;
	public GameObject DistanceDisplayObj;
	public GameObject CoinsDisplayObj;
	bool enabletouch;
	bool step2Complete = true;
	
	public void OnGameStart(){
		StartCoroutine ("Start1");
	}

	private IEnumerator Start1 ()	{
		AndroidBackBtn.mbEnableBackButton = false;
		// The first overlay's text is reset here because TyreEntered rewrites it.
		ArrObjs[0].transform.FindChild("DESCRIPTION").GetComponent<Text> ().text = "the right tyre to drive\nthe car on different roads.";
		enabletouch = false;
		if (PlayerPrefValues.Tutorial == 0) {
			DistanceDisplayObj.SetActive (false);
			CoinsDisplayObj.SetActive (false);
			for (int i = 0; i < ArrObjs.Length; i++) {
				EnableObj (i);
				GameGlobalVar.b_PauseGame = true;
				yield return new WaitForSeconds (0.5f);
			}
		} else {
			EnableObj (0);
			DistanceDisplayObj.SetActive (false);
			CoinsDisplayObj.SetActive (false);
			GameGlobalVar.b_PauseGame = true;
			yield return new WaitForSeconds (0.5f);
		}

		SA_Singleton<SFXManager>.Instance.MuteCarSound(true);
		// Time is stopped only after the reveal waits, because WaitForSeconds uses scaled time and
		// would not finish at a scale of 0. Animate yields once per frame, so it keeps running
		// while time is stopped.
		Time.timeScale = 0f;
		StartCoroutine (Animate(0));
		enabletouch = true;
		
	}
	void EnableObj(int index) 
	{
		for(int i = 0; i<ArrObjs.Length; i++){
			if(i == index) {
				ArrObjs[i].SetActive(true);
				ArrObjs[i].GetComponent<Animation>().Play();
			}
		}
	}
	void Update () 
	{
		if (!enabletouch)
						return;
		// A click or tap clears every overlay and restores normal play. StopAnimate also ends the
		// pulse coroutine.
		if (Input.GetMouseButtonDown (0)) {
			GameGlobalVar.b_PauseGame = false;
			for (int i = 0; i < ArrObjs.Length; i++) {
				ArrObjs [i].SetActive (false);
				Time.timeScale = 1f;
				DistanceDisplayObj.SetActive (true);
				CoinsDisplayObj.SetActive (true);
				AndroidBackBtn.mbEnableBackButton = true;
				enabletouch = false;
				SA_Singleton<SFXManager>.Instance.MuteCarSound(false);
				StopAnimate ();
			}
		}
	}
	/// <summary>
	/// StopAllCoroutines ends Animate and any running Start1. Every tyre icon returns to scale 1
	/// with its Animator re-enabled.
	/// </summary>
	void StopAnimate () {
		StopAllCoroutines ();
		for (int i = 0; i < ArrTyreObjs.Length; i++) {
			ArrTyreObjs [i].transform.localScale = Vector3.one;
			ArrTyreObjs [i].GetComponent<Animator> ().enabled = true;
		}
	}

	/// <summary>
	/// Pulses one tyre icon by 0.015 per frame, starting from icon 0's scale. It grows until x
	/// passes 1.2 and shrinks until x drops below 0.9, overshooting each bound by one step. Its
	/// Animator is disabled so it does not overwrite the scale. It runs until StopAnimate stops it.
	/// </summary>
	IEnumerator Animate (int type) {
		Vector3 scaling = ArrTyreObjs [0].transform.localScale;
		float speed = 0.015f;
		ArrTyreObjs [type].GetComponent<Animator> ().enabled = false;
		bool run = true;
		while (true) {
			if (run) {
				if (scaling.x > 1.2f) {
					run = false;
				}
				scaling.x += speed;
				scaling.y += speed;
			} else {
				if (scaling.x < 0.9f) {
					run = true;
				}
				scaling.x -= speed;
				scaling.y -= speed;
			}
			ArrTyreObjs [type].transform.localScale = scaling;
			yield return null;
		}
	}
	public void TyreEntered (int tyre) {
		// step2Complete starts true and is cleared here, so this prompt appears at most once per
		// instance. Setting Tutorial to 1 makes later Start1 runs show only the first overlay.
		if (step2Complete) {
			ArrObjs [0].SetActive (true);
			ArrObjs [0].transform.FindChild ("DESCRIPTION").GetComponent<Text> ().text = "to change the tyre according\nto the type of road.";
			step2Complete = false;
			DistanceDisplayObj.SetActive (false);
			CoinsDisplayObj.SetActive (false);
			GameGlobalVar.b_PauseGame = true;

			SA_Singleton<SFXManager>.Instance.MuteCarSound(true);
			Time.timeScale = 0f;
			StartCoroutine (Animate (tyre));
			enabletouch = true;
			PlayerPrefValues.Tutorial = 1;
		}
	}
}
