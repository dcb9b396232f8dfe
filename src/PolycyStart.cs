/*
 * Sets SoundManager.checkSoundOff to true and caches the AudioSource, then the Ok coroutine waits
 * two seconds and loads the Start scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using  TouchScript.Tap;
public class PolycyStart : MonoBehaviour
{

	public   GameObject linkRidirect;
	public GameObject ok;
	public GameObject bg;
	private AudioSource audioSourse;
	void Start()
	{
		SoundManager.checkSoundOff = true;
		audioSourse = GetComponent<AudioSource>();
		StartCoroutine(Ok());
	}
	
	public  IEnumerator  Ok()
	{
		
		yield return  new WaitForSeconds(2);
		Application.LoadLevel("Start");
	}
}
