/*
 * Drag handler for this level 5 item. Overlapping an object tagged "box" sets check and hides the
 * hint arrow, and leaving the box shows the arrow again. On release, Level5Manager runs ChuomDa
 * and hides the hand hint, or moves the item back.
 */
using UnityEngine;

public class ChuomDaLv5 : MonoBehaviour 
{
	
	bool check = false;
	Level5Manager level5Manager;

	void Start()
	{
		level5Manager = FindObjectOfType<Level5Manager> ();
	}

	void OnMouseDown()
	{
		level5Manager.DragChuomDa ();
	}

	void OnMouseUp()
	{
		if (check == false)
		{
			StartCoroutine (level5Manager.MoveBackChuomDa ());
		}
		else if (check == true)
		{
			StartCoroutine (level5Manager.ChuomDa ());
			level5Manager.tayhuongdan.SetActive (false);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "box")
		{
			check = true;
			level5Manager.muitenhuongdan.SetActive (false);
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "box")
		{
			check = false;
			level5Manager.muitenhuongdan.SetActive (true);
		}
	}

}
