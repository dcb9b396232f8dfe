/*
 * On click, sets the manager's countDungCu to this button's index, then calls ChangeDungCu.
 */
using UnityEngine;

public class ChangeDungCuLv4 : MonoBehaviour {

	public int countDungCu;
	Level4Manager level4Manager;
	// Use this for initialization
	void Start () {
		level4Manager = FindObjectOfType<Level4Manager>();
	}

void OnMouseDown()
	{
		level4Manager.countDungCu = countDungCu;
		level4Manager.ChangeDungCu();
	}	
}
