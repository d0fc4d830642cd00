/*
 * Loads the gameplay scene four seconds after this logo scene starts.
 */
using UnityEngine;

public class Logoscenescript : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		Invoke ("OpenMainScene", 4f);
	}

	private void OpenMainScene() {
		Application.LoadLevel ("gameplay");
	}
}
