/*
 * Shows the splash scene for three seconds, then loads the gameplay scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using GUIAnimatorNS;

public class GoogleLogo : MonoBehaviour
{

    // Use this for initialization
    private IEnumerator Start()
	{
    	yield return new WaitForSeconds(3);
    	SceneManager.LoadScene ("gameplay");
    	}
}
