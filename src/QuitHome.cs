/*
 * Tapping pulses the button, then after 0.6 seconds calls StartManager.QuitNo to clear its flags.
 */
using UnityEngine;
using System.Collections;

public class QuitHome : MonoBehaviour {

	public StartManager startManager;

	void OnMouseDown()
	{
		StartCoroutine(Click());
	}
	
	IEnumerator Click()
	{
		iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		// The one-second regrow outlasts the 0.3-second wait, so QuitNo runs mid-animation.
		iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 1f);
		yield return new WaitForSeconds(0.3f);
		startManager.QuitNo();
	}
}
