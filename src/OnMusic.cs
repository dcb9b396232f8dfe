/*
 * Unmutes audio, sets checkSoundOff and swaps the Setting menu's music buttons back.
 */
using UnityEngine;

public class OnMusic : MonoBehaviour {

	void OnMouseDown()
	{
		SoundManager.checkSoundOff = true;
		Setting.Set.musicOff.SetActive(true);
		Setting.Set.musicOn.SetActive(false);
		AudioListener.volume = 1;
	}
}
