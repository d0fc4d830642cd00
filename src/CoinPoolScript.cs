/*
 * Spawns a vertical column of ten coins from an ObjectPool at a random x position, keeps a list of
 * the coins currently moving, and passes coin pickups on to GameManager. Each CoinScript removes
 * itself from coinsActiveInScene when it is collected or passes its end height. ChangeCoinSpeeds
 * pushes a new speed into every listed coin.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoinPoolScript : MonoBehaviour {
	
	public ObjectPool coinPool;
	public float moveSpeed;
	public List<GameObject> coinsActiveInScene = new List<GameObject>();
	
	void Start () {
		coinPool = GetComponent<ObjectPool>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public GameManager m_GameManagerScript;
	public void GenerateCoins () {
		float yPos = transform.position.y;
		// The column's x is random between -4 and 4. Coins start at this object's y and are
		// stacked 2 units apart, so the tenth coin sits 18 units above the first.
		float xPos = Random.Range(-4f, 4f);
		
		for(int i=0; i<10; i++) {
			
			GameObject _coin = coinPool.FetchTargetObject();
			_coin.transform.localPosition = new Vector3(xPos, yPos, transform.position.z);
			coinsActiveInScene.Add(_coin);
			CoinScript coinScript = _coin.GetComponent<CoinScript>();
			// Each coin gets its stop height, the current speed and a back-reference to this
			// script so it can report a pickup and remove itself from the list.
			coinScript.endPosition = -17f;
			coinScript.moveSpeed = moveSpeed;
			coinScript.m_coinPoolScript = this;
			_coin.SetActive(true);
			yPos += 2f;
		}
		
	}
	
	public void UpdateCoins(int val) {
		m_GameManagerScript.UpdateCoins(val);
	}
	
	public void ChangeCoinSpeeds(float speed) {
		// Stored as well as applied, so coins spawned later in GenerateCoins start at the new
		// speed.
		moveSpeed = speed;
		foreach (GameObject _coin in coinsActiveInScene) {
			if (_coin != null) {
				_coin.GetComponent<CoinScript>().moveSpeed = moveSpeed;
			}
		}
	}
	
	
}
