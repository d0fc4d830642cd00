/*
 * Replaces the bike with a crash effect at its position, then hides it.
 */
using UnityEngine;

public class BikeScript : MonoBehaviour {

    public GameObject crashVFX;

	void Start () {
	
	}
	
	void Update () {
	
	}

    public void Crashed()
    {
        Instantiate(crashVFX, transform.position, Quaternion.identity);
        gameObject.SetActive(false);
    }
}
