/*
 * Tapping clears StartManager's policy and quit flags, then hides the policy panel.
 */
using UnityEngine;

public class ExitPolocy : MonoBehaviour {

	public StartManager  startManager;
	void OnMouseDown()
	{
		startManager.QuitNo();
		startManager.policy.SetActive(false);
	}
}
