/*
 * Hides the OBJ object whenever AfterAnimCompleteEvent is invoked.
 */
using UnityEngine;

public class RatemeFeedback : MonoBehaviour {
	public GameObject OBJ;
	void AfterAnimCompleteEvent(){
		OBJ.SetActive (false);
	}
}
