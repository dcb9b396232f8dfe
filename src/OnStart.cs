/*
 * Start-screen counterpart: unmutes audio, sets checkSoundOff and shows MusicOff in place of
 * MusicOn.
 */
using UnityEngine;

public class OnStart : MonoBehaviour {

	public StartManager startManager;

	void OnMouseDown()
	{
		SoundManager.checkSoundOff = true;
		startManager.MusicOff.SetActive(true);
		startManager.MusicOn.SetActive(false);
		AudioListener.volume = 1;
	}
}
