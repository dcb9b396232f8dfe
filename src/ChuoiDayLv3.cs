/*
 * A drag piece for Level3Manager. Grabbing it calls DragChuoiDay. Releasing it calls GhepChuoiDay
 * if it is over a "box" collider, or MoveBackChuoiDay if not.
 */
using UnityEngine;

public class ChuoiDayLv3 : MonoBehaviour {
	private bool check;
	private Level3Manager level3Manager;
	void Start () {
		level3Manager = FindObjectOfType<Level3Manager>();
	}
	private void OnMouseDown(){
		level3Manager.DragChuoiDay();
	}
	private void OnMouseUp(){
		if(check == false){
			StartCoroutine(level3Manager.MoveBackChuoiDay());
		}else if(check == true){
			level3Manager.muitenhuongdan.SetActive(false);
			StartCoroutine(level3Manager.GhepChuoiDay());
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
