/*
 * Moves a fuel pickup down the screen and recycles it: once it passes endPosition it returns to
 * startPosition and asks GameManager for the next one. Collecting it hides the sprite, and the
 * recycle step reads that sprite state to tell whether the pickup was missed.
 */
using UnityEngine;

public class FuelScript : MonoBehaviour {

    public float fuelVal;
	bool started;
    GameManager m_GameManager;
	public float moveSpeed;
	public float startPosition;
	public float endPosition;
	    
	void Start () {
        m_GameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	

	void Update () {
		if (started) {
			transform.Translate(0,-moveSpeed*Time.smoothDeltaTime,0,Space.World);
			if(transform.localPosition.y<=endPosition)
			{
				started=false;
			    transform.localPosition = new Vector3(transform.localPosition.x,startPosition, transform.localPosition.z);
                m_GameManager.CreateNewFuel();
                // A sprite that is still visible means the player never touched this pickup.
                if (GetComponent<SpriteRenderer>().enabled)
                {
                    m_GameManager.bfuelTankMissed = true;
                }
            }
		}
	}

	public void StartMoving(){
		started = true;
		GetComponent<SpriteRenderer> ().enabled = true;
		gameObject.GetComponent<Collider2D> ().enabled = true;
		transform.localPosition= new Vector3(Random.Range(-4f,4f),startPosition,transform.localPosition.z);
	}

	void OnTriggerEnter2D(Collider2D other){

		if (other.tag == "Player") {
			// Disabling the collider stops one pickup from adding fuel twice.
			gameObject.GetComponent<Collider2D> ().enabled = false;
			GetComponent<SpriteRenderer> ().enabled = false;
			
            m_GameManager.UpdateFuel(fuelVal);
		}
	}
	public void Reset()
	{
		started=false;
		transform.localPosition=new Vector3(transform.localPosition.x,startPosition,transform.localPosition.z);
	}
}
