/*
 * On click, sets the manager's countMauCo to this button's index, then calls ChangeMauCo.
 */
using UnityEngine;

public class ChangeMauCoLv4 : MonoBehaviour {
	public int countMauCo;
	Level4Manager level4Manager;
	// Use this for initialization
	void Start () {
		level4Manager = FindObjectOfType<Level4Manager>();
	}

void OnMouseDown()
	{
		level4Manager.countMauCo = countMauCo;
		level4Manager.ChangeMauCo();
	}	
}
