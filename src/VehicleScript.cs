/*
 * Moves a pooled traffic vehicle down each frame and, once it leaves its vertical range, removes
 * it from the pool's active list and deactivates it.
 */
using System.Collections.Generic;
using UnityEngine;

public class VehicleScript : MonoBehaviour
{
	public float moveSpeed;
	public bool MovingForward;
	public float startPositionY;
	public float endPositionY;
	public TrafficPoolScript trafficPoolScript;

	void Awake()
	{
		tag = "Enemy";
	}

	// Update is called once per frame
	void Update()
	{
		transform.Translate(0, -moveSpeed * Time.smoothDeltaTime, 0, Space.World);

		if (transform.position.y < endPositionY)
		{
			trafficPoolScript.vehiclesActiveInScene.Remove(this.gameObject);
			this.gameObject.SetActive(false);
		}
		else if (transform.position.y > startPositionY && MovingForward)
		{
			trafficPoolScript.vehiclesActiveInScene.Remove(this.gameObject);
			this.gameObject.SetActive(false);
		}

	}

	public void Reset()
	{
		MovingForward = false;
		moveSpeed = 0;
		transform.localEulerAngles = new Vector3(0, 0, 0);
		transform.position = new Vector3(transform.position.x, startPositionY, transform.position.z);
	}
}
