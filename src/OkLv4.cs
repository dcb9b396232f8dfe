/*
 * Makes this object an OK button that starts the level 4 manager's Exit step after a short press
 * animation.
 */
using UnityEngine;
using System.Collections;

public class OkLv4 : MonoBehaviour 
{

	Level4Manager level4Manager;

	// Use this for initialization
	void Start () {
		level4Manager = FindObjectOfType<Level4Manager> ();
	}

	void OnMouseDown()
	{
		StartCoroutine (Click ());
	}

	IEnumerator Click()
	{
		level4Manager.Click ();
		// The collider goes off first, so repeated clicks cannot start Exit twice.
		GetComponent<BoxCollider2D> ().enabled = false;
		iTween.ScaleTo (gameObject, new Vector3 (0.8f, 0.8f, 0.8f), 0.3f);
		yield return new WaitForSeconds (0.3f);
		iTween.ScaleTo (gameObject, new Vector3 (1f, 1f, 1f), 0.3f);
		yield return new WaitForSeconds (0.3f);
		StartCoroutine (level4Manager.Exit ());
	}
}
