/*
 * Tapping asks StartManager to raise its policy flag and show the policy panel.
 */
using UnityEngine;

public class OpenPrivacy : MonoBehaviour {

	public StartManager startManager;

	void OnMouseDown()
	{
		startManager.OpenPolicy();
	}
}
