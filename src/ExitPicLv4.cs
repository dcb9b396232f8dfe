/*
 * Clicking starts the manager's ExitPic coroutine; the manager reference is assigned in the
 * inspector.
 */
using UnityEngine;

public class ExitPicLv4 : MonoBehaviour {
	public Level4Manager level4Manager;

	void OnMouseDown()
	{
		StartCoroutine(level4Manager.ExitPic());
	}
}
