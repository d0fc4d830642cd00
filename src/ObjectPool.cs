using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {

	public GameObject pooledObject;
	List<GameObject> pooledObjects = new List<GameObject>();

	/// <summary>
	/// An inactive instance for the caller to place and activate; a new one when all are in use.
	/// </summary>
	public GameObject FetchTargetObject () {
		foreach (GameObject obj in pooledObjects) {
			if (!obj.activeSelf) {
				return obj;
			}
		}
		GameObject newObj = Instantiate(pooledObject);
		newObj.SetActive(false);
		pooledObjects.Add(newObj);
		return newObj;
	}
}
