/*
 * Tapping resets LoadLoad to 0, pulses the button over 0.3 seconds and loads SelectLevel.
 */
using UnityEngine;
using System.Collections;

public class Home : MonoBehaviour {

	void OnMouseDown()
	{
		StartCoroutine(CLick());
	}
	
	IEnumerator CLick()
	{
		PlayerPrefs.SetInt("LoadLoad", 0);
		iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 0.3f);
		Application.LoadLevel("SelectLevel");
	}
}
