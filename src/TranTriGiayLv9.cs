/*
 * Calls Level9Manager.PopupGiayClick, found in Start, whenever this object's collider is clicked.
 */
using UnityEngine;

public class TranTriGiayLv9 : MonoBehaviour {

	private Level9Manager level9Manager;

	// Use this for initialization
	void Start () {
		level9Manager = FindObjectOfType<Level9Manager>();
	}

	private void OnMouseDown() {	
		level9Manager.PopupGiayClick();

	}

}
