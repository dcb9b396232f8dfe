/*
 * Drag handle for several pieces: a press writes this piece's countXep into the shared manager
 * field, then calls DragXepDo. A release starts XepDo if it overlaps a "box" trigger, or
 * MoveBackXepDo if not.
 */
using UnityEngine;

public class XepDoLv3 : MonoBehaviour {
	bool check;
	public int countXep;
	private Level3Manager level3Manager;
	// Use this for initialization
	void Start () {
		level3Manager = FindObjectOfType<Level3Manager>();
	}
	
	private void OnMouseDown()
	{
		// Set before DragXepDo so the manager holds this piece's index during the drag.
		level3Manager.countXep = countXep;
		level3Manager.DragXepDo();
	}
	private void OnMouseUp()
	{
		if(check == false)
		{
			StartCoroutine(level3Manager.MoveBackXepDo());
		}
		else if(check == true)
		{
			level3Manager.muitenhuongdan.SetActive(false);
			StartCoroutine(level3Manager.XepDo());
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "box")
		{
			// Entering the box also hides the guide arrow, and leaving it shows the arrow again.
			check = true;
			level3Manager.muitenhuongdan.SetActive(false);
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag == "box")
		{
			check = false;
			level3Manager.muitenhuongdan.SetActive(true);
		}
	}
}
