/*
 * Plays one random clip from soundSuccess as soon as the object starts.
 */
using UnityEngine;

public class SoundSucces : MonoBehaviour {

	AudioSource audioSource;
	public AudioClip[] soundSuccess;
	void Start()
	{
		audioSource = GetComponent<AudioSource>();
		audioSource.PlayOneShot(soundSuccess[Random.Range(0, soundSuccess.Length)]);
	}
}
