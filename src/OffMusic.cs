/*
 * Mutes all audio, clears checkSoundOff and swaps the Setting menu's music buttons.
 */
using UnityEngine;

public class OffMusic : MonoBehaviour {

	void OnMouseDown()
	{
		SoundManager.checkSoundOff = false;
		Setting.Set.musicOff.SetActive(false);
		Setting.Set.musicOn.SetActive(true);
		AudioListener.volume = 0;
	}
}
