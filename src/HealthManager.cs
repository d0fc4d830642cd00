using UnityEngine;

public class HealthManager : MonoBehaviour {
	
	public float currentHealth;
	public float maxHealth = 100f;

	// Use this for initialization
	void Start () {
		currentHealth = maxHealth;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Adds val, so pass a negative value to deal damage.
	/// </summary>
	void UpdateHealth(float val) {
		currentHealth += val;
		
		if (currentHealth <= 0f) {
		}
	}
	
}
