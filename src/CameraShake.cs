/*
 * Jitters the object's local position by up to shakeAmount on x and y each frame for shakeDuration
 * seconds, then puts it back where Awake found it.
 */
using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour {

	public float shakeDuration = 0.3f;
	public float shakeAmount = 0.2f;
	Vector3 originalPos;

	void Awake () {
		originalPos = transform.localPosition;
	}

	public void ShakeCamera () {
		// Stops any shake already running, so two shakes never move the object at once.
		StopAllCoroutines();
		StartCoroutine(Shake());
	}

	IEnumerator Shake () {
		for (float t = 0f; t < shakeDuration; t += Time.deltaTime) {
			transform.localPosition = originalPos + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0f);
			yield return null;
		}
		transform.localPosition = originalPos;
	}
}
