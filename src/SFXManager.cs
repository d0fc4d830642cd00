/*
 * Plays, stops or mutes AudioSources that are assigned from outside. PlayCarSFX casts a CarType to
 * an index, so carSounds needs one entry for each of the four CarType values, and MuteCarSound
 * covers them all.
 */
using UnityEngine;

public class SFXManager : SA_Singleton<SFXManager> {

	public AudioSource buttonSound;
	public AudioSource bgMusic;
	public AudioSource copSiren;
	/// <summary>
	/// One engine sound a car, indexed by CarType.
	/// </summary>
	public AudioSource[] carSounds;

	public void PlayButtonSFX () {
		buttonSound.Play();
	}

	public void PlayBGMusic () {
		bgMusic.Play();
	}

	public void PlayCarSFX (CarType car) {
		carSounds[(int)car].Play();
	}

	public void MuteCarSound (bool mute) {
		foreach (AudioSource carSound in carSounds) {
			carSound.mute = mute;
		}
	}

	public void PlayCopSoundChasingSFX () {
		copSiren.Play();
	}

	public void StopCOPSFX () {
		copSiren.Stop();
	}
}
