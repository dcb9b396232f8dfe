using UnityEngine;
using System.Collections;

public class YesHome : MonoBehaviour {

	void OnMouseDown()
	{
		StartCoroutine(Click());
	}
	
	IEnumerator Click()
	{
		// The open quit dialog stopped time; without this the waits below never end.
		Time.timeScale = 1;
		iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(gameObject, new Vector3(1, 1, 1), 0.3f);
		yield return new WaitForSeconds(0.3f);
		// Application.Quit has no effect in the editor.
		Application.Quit();
	}
}
