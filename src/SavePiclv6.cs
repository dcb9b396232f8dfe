/*
 * Clicking this object starts the level manager's SavePic coroutine.
 */
using UnityEngine;

public class SavePiclv6 : MonoBehaviour {


    Level6Manager level6Manager;

    void Start ()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
	}

    void OnMouseDown()
    {
        StartCoroutine(level6Manager.SavePic());
    }
}
