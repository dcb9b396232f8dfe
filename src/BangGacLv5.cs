/*
 * Lets the player drop this item on an object tagged "box". Trigger events keep the check flag and
 * the hint arrow in step with the overlap, and releasing the mouse asks Level5Manager either to
 * apply the item or to send it back.
 */
using UnityEngine;

public class BangGacLv5  : MonoBehaviour
{
	bool check = false;
	Level5Manager level5Manager;

	void Start()
	{
		level5Manager = FindObjectOfType<Level5Manager> ();
	}

	void OnMouseDown()
	{
		level5Manager.DragBangGac ();
	}

	void OnMouseUp()
	{
		if (check == false)
		{
			StartCoroutine (level5Manager.MoveBackBangGac());
		}
		else if (check == true)
		{
			StartCoroutine (level5Manager.BangVetThuong());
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
