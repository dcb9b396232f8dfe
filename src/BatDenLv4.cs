/*
 * Clicking this object starts the level manager's BatDenSanKhau coroutine, on this component.
 */
using UnityEngine;

public class BatDenLv4 : MonoBehaviour {

	Level4Manager level4Manager;

    // Use this for initialization
    void Start () {
		level4Manager = FindObjectOfType<Level4Manager>();
    }
	
	void OnMouseDown()
	{	
		StartCoroutine(level4Manager.BatDenSanKhau());
	}
}
