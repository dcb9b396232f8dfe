/*
 * Drag handle: a press starts DragToVit, and a release starts VanVit if it overlaps a "box"
 * trigger, or MoveBackToVit if not. Entering the box hides the manager's guide arrow and leaving
 * it shows the arrow again.
 */
using UnityEngine;

public class ToVitLv3 : MonoBehaviour {
	/// <summary>
	/// True only while inside a "box" trigger.
	/// </summary>
	bool check;
	private Level3Manager level3Manager;
	// Use this for initialization
	void Start () {
		level3Manager = FindObjectOfType<Level3Manager>();
	}
	
	private void OnMouseDown()
	{
		level3Manager.DragToVit();
	}
	private void OnMouseUp()
	{
		if(check == false)
		{
			StartCoroutine(level3Manager.MoveBackToVit());
		}
		else if(check == true)
		{
			level3Manager.muitenhuongdan.SetActive(false);
			StartCoroutine(level3Manager.VanVit());
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "box")
		{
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
