/*
 * Starts Level9Manager.PopupAoClick as a coroutine on this object whenever its collider is
 * clicked.
 */
using UnityEngine;

public class TrangTriAoLv9 : MonoBehaviour {
	
	private Level9Manager level9Manager;

	// Use this for initialization
	void Start () {
		level9Manager = FindObjectOfType<Level9Manager>();
	}
	
	private void OnMouseDown() {	
		StartCoroutine(level9Manager.PopupAoClick());
	}
}
