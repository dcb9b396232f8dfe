using UnityEngine;

/// <summary>
/// A terms-of-use popup ("TermOfUse1", "TermOfUse2"); FullScreen closes it on Escape.
/// </summary>
public class TermOfUse : MonoBehaviour {

	public void ClosePopup()
	{
		gameObject.SetActive(false);
	}
}
