/*
 * Start-screen version of OffMusic: mutes audio, clears checkSoundOff and shows StartManager's
 * MusicOn button.
 */
using UnityEngine;

public class OffStart : MonoBehaviour {

	public StartManager startManager;

	void OnMouseDown()
	{
		SoundManager.checkSoundOff = false;
		startManager.MusicOff.SetActive(false);
		startManager.MusicOn.SetActive(true);
		AudioListener.volume = 0;
		
	}
}
