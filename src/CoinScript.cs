/*
 * Moves a pooled coin downward at moveSpeed units per second. When it falls to endPosition or
 * touches an object tagged Player, it removes itself from its pool script's active list and
 * deactivates so the pool can reuse it. Only a Player hit adds a coin.
 */
using UnityEngine;

public class CoinScript : MonoBehaviour {
	
	public float moveSpeed;
	public float endPosition;
	Transform myTrans;
	public CoinPoolScript m_coinPoolScript;
	// Use this for initialization
	void Start () {
		myTrans = transform;
	}
	
	// Update is called once per frame
	void Update () {
		myTrans.Translate(0f, -moveSpeed*Time.smoothDeltaTime, 0f, Space.World);
		if (myTrans.localPosition.y <= endPosition) {
			m_coinPoolScript.coinsActiveInScene.Remove(this.gameObject);
			this.gameObject.SetActive(false);
		}
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if(other.gameObject.tag == "Player") {
			m_coinPoolScript.UpdateCoins (1);
			m_coinPoolScript.coinsActiveInScene.Remove(this.gameObject);
			this.gameObject.SetActive(false);
		}		
	}
	
}
