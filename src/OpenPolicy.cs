/*
 * Clicking this object's collider opens a fixed privacy policy web page externally.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenPolicy : MonoBehaviour {
	void OnMouseDown()
	{
		Application.OpenURL("http://www.veltenor.example/PrivacyPolicy.php/");
	}
}
