/*
 * Spawns traffic from its ObjectPools and lists each vehicle it spawns so that a run can clear
 * them. GenerateVehicle picks a pool and a lane at random, resets the vehicle, places it and only
 * then activates it. ClearVehicles deactivates every listed vehicle, which frees it for reuse.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrafficPoolScript : MonoBehaviour {

	/// <summary>
	/// One pool a kind of vehicle: cars, and bikes, whose names hold "Bike".
	/// </summary>
	public ObjectPool[] vehiclePools;
	public float[] lanes;
	public float moveSpeed;
	public List<GameObject> vehiclesActiveInScene = new List<GameObject>();

	public void GenerateVehicle () {
		GameObject vehicle = vehiclePools[Random.Range(0, vehiclePools.Length)].FetchTargetObject();
		VehicleScript vehicleScript = vehicle.GetComponent<VehicleScript>();
		vehicleScript.Reset();
		// Copied once, at spawn. GameManager.ChangeSpeed sets only the pool's moveSpeed, to half
		// the road speed, so a speed of 9 gives 4.5.
		vehicleScript.moveSpeed = moveSpeed;
		vehicleScript.trafficPoolScript = this;
		vehicle.transform.position = new Vector3(lanes[Random.Range(0, lanes.Length)], vehicleScript.startPositionY, transform.position.z);
		vehiclesActiveInScene.Add(vehicle);
		vehicle.SetActive(true);
	}

	public void ClearVehicles () {
		foreach (GameObject vehicle in vehiclesActiveInScene) {
			vehicle.SetActive(false);
		}
		vehiclesActiveInScene.Clear();
	}
}
