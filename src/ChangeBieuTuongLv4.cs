/*
 * On click, sets the manager's countBieuTuong to this button's index, then calls ChangeBieuTuong.
 */
using UnityEngine;

public class ChangeBieuTuongLv4 : MonoBehaviour {
	public int countBieuTuong;
	Level4Manager level4Manager;
	// Use this for initialization
	void Start () {
		level4Manager = FindObjectOfType<Level4Manager>();
	}
	void OnMouseDown()
	{
		level4Manager.countBieuTuong = countBieuTuong;
		level4Manager.ChangeBieuTuong();
	}	
}
