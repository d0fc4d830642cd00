/*
 * Scrolls a road patch down once StartMoving is called. When it reaches endPosition it stops,
 * jumps back to startPosition and asks GameManager for the next patch. Its trigger reports objects
 * tagged Tyre entering and leaving to GameManager.
 */
using UnityEngine;

public class PatchScript : MonoBehaviour {

	bool started;
	public float moveSpeed;
	public float startPosition;
	public float endPosition;
	private GameManager m_GameManager;

	// Use this for initialization
	void Start () {
		m_GameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (started) {
		
			transform.Translate(0f, -moveSpeed*Time.smoothDeltaTime, 0f, Space.World);
			
			// started is cleared before the callback, so the patch waits at startPosition until
			// StartMoving is called again.
			if (transform.localPosition.y <= endPosition) {
				started = false;
				transform.localPosition = new Vector3(transform.localPosition.x, startPosition, transform.localPosition.z);
				m_GameManager.CreateNewPatch();
			}
		}
		
	}
	
	public void StartMoving() {
		started = true;
	}
	
	/// <summary>
	/// These are 3D trigger callbacks, so they fire only for 3D colliders.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Tyre") {
			m_GameManager.TyreEntered();
		}
	}
	void OnTriggerExit(Collider other) {
		if(other.tag == "Tyre") {
			m_GameManager.TyreExit();
		}
	}
	
	public void Reset () {
		started = false;
		transform.localPosition = new Vector3(transform.localPosition.x, startPosition, transform.localPosition.z);
	}
}
