/*
 * Tapping opens a store search page through Application.OpenURL.
 */
using UnityEngine;

public class MoreGame : MonoBehaviour {
	void OnMouseDown () {
		
		Application.OpenURL("market://search?q=pub:Sample+Publisher");
	}
}
