/*
 * On click, sets the manager's countUIRight to this button's index, then starts the ChangeUI
 * coroutine.
 */
using UnityEngine;

public class ChangeUiLv4 : MonoBehaviour {
	public int countChange;
	Level4Manager level4Manager;
	// Use this for initialization
	void Start () {
		level4Manager = FindObjectOfType<Level4Manager>();
	}

	void OnMouseDown()
	{
		level4Manager.countUIRight = countChange;
		StartCoroutine(level4Manager.ChangeUI());
	}
}
