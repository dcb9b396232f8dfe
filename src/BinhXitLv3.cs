/*
 * Lets the player drag this object and hold it over a collider tagged "box" to build up time,
 * playing the effect and animator and fading vetban while they overlap. Letting go early sends it
 * back through Level3Manager. Letting go after more than 3 seconds starts XitNuoc. Time is kept
 * when the object leaves the box, so several short overlaps add up.
 */
using UnityEngine;

public class BinhXitLv3 : MonoBehaviour {
	public GameObject effect,vetban;
	/// <summary>
	/// Total seconds spent over the box. It is never reset, so it only grows.
	/// </summary>
	private float time;
	private Level3Manager level3Manager;
	private AudioSource audiosource;
	void Start () {
		level3Manager = FindObjectOfType<Level3Manager>();
		audiosource = GetComponent<AudioSource>();
	}
	private void OnMouseDrag(){
		// A depth of 20 puts the object 20 units in front of the main camera.
		Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(mousePosition);
		transform.position = worldPos;
	}
	
	private void OnMouseDown(){
		level3Manager.DragBinhXit();
	}
	
	private void OnMouseUp(){
		gameObject.GetComponent<Animator>().SetInteger("state",0);
		if(time < 3){
			effect.SetActive(false);
			audiosource.enabled = false;
			level3Manager.muitenhuongdan.SetActive(false);
			StartCoroutine(level3Manager.MoveBackBinhXit());
		}else if(time > 3){
			effect.SetActive(false);
			audiosource.enabled = false;
			StartCoroutine(level3Manager.XitNuoc());
		}
	}
	
	private void OnTriggerStay2D(Collider2D other){
		if(other.tag == "box"){
			effect.SetActive(true);
			gameObject.GetComponent<Animator>().enabled = true;
			gameObject.GetComponent<Animator>().SetInteger("state",1);
			time += Time.deltaTime;
			// Alpha drops by deltaTime/6 each frame, so 3 seconds of overlap lower it by 0.5, for
			// example from 1 to 0.5.
			vetban.GetComponent<SpriteRenderer>().color -= new Color (0,0,0,Time.deltaTime/6f);
			level3Manager.muitenhuongdan.SetActive(false);
			if(time > 3){
				gameObject.GetComponent<Animator>().SetInteger("state",0);
				level3Manager.sound.SuccessOne();
				effect.SetActive(false);
				audiosource.enabled = false;
				gameObject.GetComponent<Animator>().enabled = false;
				// With the collider off, the stay and exit callbacks stop, so this block finishes
				// the step once.
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
	}
	
	private void OnTriggerExit2D(Collider2D other){
		if(other.tag == "box"){
			effect.SetActive(false);
			audiosource.enabled = false;
			gameObject.GetComponent<Animator>().enabled = false;
			level3Manager.muitenhuongdan.SetActive(true);
		}
	}
	
	
}
