/*
 * Starts the manager's SavePic coroutine on this object when clicked.
 */
using UnityEngine;

public class SavePicLv4 : MonoBehaviour 
{
	public Level4Manager level4Manager;

	void OnMouseDown()
	{
		StartCoroutine (level4Manager.SavePic ());
	}

}
