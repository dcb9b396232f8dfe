/*
 * Clicking this object's collider loads the scene named Start.
 */
using UnityEngine;
using UnityEngine.UI;
using  TouchScript.Tap;

public class HomeSelect : MonoBehaviour
{
	void OnMouseDown()
	{

		Application.LoadLevel("Start");
	}
}
