/*
 * Drag handle: a press starts the manager's drag, and a release starts XepBuc if it still overlaps
 * a "box"-tagged trigger, or MoveBackBuc if not.
 */
using UnityEngine;

public class BucLv4 : MonoBehaviour {

	/// <summary>
	/// True only between entering and leaving a "box" trigger.
	/// </summary>
	bool check;
	public Level4Manager level4Manager;
	void OnMouseDown()
	{
		level4Manager.DragBuc();
	}
	void OnMouseUp()
	{
		if(check == false)
		{
			StartCoroutine(level4Manager.MoveBackBuc());
		}
		else if(check == true)
		{
			StartCoroutine(level4Manager.XepBuc());
			
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "box")
		{
			check = true;
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag == "box")
		{
			check = false;
		}
	}
}
