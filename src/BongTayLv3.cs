/*
 * A drag piece that tells Level3Manager its index when grabbed. On release it calls GhepBong if it
 * is over a "box" collider, or MoveBackBongTay if not.
 */
using UnityEngine;

public class BongTayLv3 : MonoBehaviour {
	public int countBong;
	private bool check;
	private Level3Manager level3Manager;
	void Start () {
		level3Manager = FindObjectOfType<Level3Manager>();
	}
	private void OnMouseDown(){
		// Set before DragBongTay so the manager knows which piece is being held.
		level3Manager.countBong = countBong;
		level3Manager.DragBongTay();
	}
	private void OnMouseUp(){
		if(check == false){
			StartCoroutine(level3Manager.MoveBackBongTay());
		}else if(check == true){
			level3Manager.muitenhuongdan.SetActive(false);
			StartCoroutine(level3Manager.GhepBong());
		}
	}
	
	
	private void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "box"){
			check = true;
			level3Manager.muitenhuongdan.SetActive(false);
		}
	}
	private void OnTriggerExit2D(Collider2D other){
		if(other.tag == "box"){
			check = false;
			level3Manager.muitenhuongdan.SetActive(true);
		}
	}
}
