/*
 * Passes drag events for the blood-pressure tool to a ChoosePeopleLv2 component, choosing among
 * its three fields by Level2Manager.countPeople (0, 1 or 2). A release over a collider tagged
 * "box" hides the guide arrow and starts DoHuyetAp. Otherwise it starts MoveBackHuyetAp. A
 * countPeople value outside 0 to 2 starts nothing.
 */
using UnityEngine;

public class HuyetApLv2 : MonoBehaviour {
	private bool check;
	/// <summary>
	/// Filled by FindObjectOfType in Start. countPeople decides which one is called.
	/// </summary>
	private ChoosePeopleLv2 evan,lucy,sophie;
	private Level2Manager level2Manager;
	void Start () {
		evan= FindObjectOfType<ChoosePeopleLv2>();
		lucy= FindObjectOfType<ChoosePeopleLv2>();
		sophie= FindObjectOfType<ChoosePeopleLv2>();
		level2Manager = FindObjectOfType<Level2Manager>();
	}
	
	private void OnMouseDown(){
		if(level2Manager.countPeople == 0){
			evan.DragHuyetAp();
		}else if(level2Manager.countPeople == 1){
			lucy.DragHuyetAp();
		}else if(level2Manager.countPeople == 2){
			sophie.DragHuyetAp();
		}
	}
	private void OnMouseUp(){
		if(check == false){
			if(level2Manager.countPeople == 0){
				StartCoroutine(evan.MoveBackHuyetAp());
			}else if(level2Manager.countPeople == 1){
				StartCoroutine(lucy.MoveBackHuyetAp());
			}else if(level2Manager.countPeople == 2){
				StartCoroutine(sophie.MoveBackHuyetAp());
			}
		}else if(check == true){
			level2Manager.muitenhuongdan.SetActive(false);
			if(level2Manager.countPeople == 0){
				StartCoroutine(evan.DoHuyetAp());
			}else if(level2Manager.countPeople == 1){
				StartCoroutine(lucy.DoHuyetAp());
			}else if(level2Manager.countPeople == 2){
				StartCoroutine(sophie.DoHuyetAp());
			}
			// Cleared after use, so the next release counts as off the box until the enter trigger
			// fires again.
			check = false;
		}
	}
	
	
	private void OnTriggerEnter2D(Collider2D other){
		if(other.tag == "box"){
			check = true;
			level2Manager.muitenhuongdan.SetActive(false);
		}
	}
	private void OnTriggerExit2D(Collider2D other){
		if(other.tag == "box"){
			check = false;
			level2Manager.muitenhuongdan.SetActive(true);
		}
	}
}
