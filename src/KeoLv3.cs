/*
 * A drag piece for Level3Manager. Grabbing it calls DragKeo. Releasing it calls DoKeo if it is
 * over a "box" collider, or MoveBackKeo if not.
 */
using UnityEngine;

public class KeoLv3 : MonoBehaviour {
	/// <summary>
	/// Changed only by entering or leaving a collider tagged "box".
	/// </summary>
	private bool check;
	private Level3Manager level3Manager;
	void Start () {
		level3Manager = FindObjectOfType<Level3Manager>();
	}
	private void OnMouseDown(){
		level3Manager.DragKeo();
	}
	private void OnMouseUp(){
		if(check == false){
			StartCoroutine(level3Manager.MoveBackKeo());
		}else if(check == true){
			level3Manager.muitenhuongdan.SetActive(false);
			StartCoroutine(level3Manager.DoKeo());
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
