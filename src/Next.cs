/*
 * Tapping plays the click sound at once, shrinks the button to 0.9 and back over one second, then
 * loads the LoadLevel scene.
 */
using UnityEngine;
using System.Collections;

public class Next : MonoBehaviour {

	SoundManager sound;
	void Start()
	{
		sound = FindObjectOfType<SoundManager>();
	}
	void OnMouseDown()
	{
		sound.Click();
		StartCoroutine(Click());
	}
	
	IEnumerator Click()
	{
		iTween.ScaleTo(gameObject, new Vector3(0.9f, 0.9f, 0.9f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 0.5f);
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("LoadLevel");
	}
}
