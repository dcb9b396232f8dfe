using UnityEngine;
using System.Collections;

/// <summary>
/// Shrinks the tapped button to 0.8 scale over half a second, then FinishLevel.Replay reloads the
/// current scene.
/// </summary>
public class Replay : MonoBehaviour {

	private FinishLevel finish;
	void Start()
	{
		finish = FindObjectOfType<FinishLevel>();
	}
	void OnMouseDown()
	{
		StartCoroutine(Click());
	}
	
	IEnumerator Click()
	{
		iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		finish.Replay();
	}
}
