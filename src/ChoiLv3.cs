/*
 * Lets the player drag this object over a collider tagged "box" for more than 3 seconds in total,
 * with the effect and sound running while they overlap. Past 3 seconds it spawns the manager's
 * success effect at popupBongTay[2] and turns off its own collider, which stops the stay callback.
 * Releasing before that calls MoveBackChoi. Releasing after it calls ChoiDone.
 */
using UnityEngine;

public class ChoiLv3 : MonoBehaviour {
	public GameObject effect,effectdone;
	/// <summary>
	/// Total time over the box. It is not reset when the object leaves, so progress carries over.
	/// </summary>
	private float time;
	private Level3Manager level3Manager;
	private AudioSource audiosource;
	void Start () {
		level3Manager = FindObjectOfType<Level3Manager>();
		audiosource = GetComponent<AudioSource>();
	}
	private void OnMouseDrag(){
		Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(mousePosition);
		transform.position = worldPos;
	}
	
	private void OnMouseDown(){
		level3Manager.DragChoi();
	}
	
	private void OnMouseUp(){
		if(time < 3){
			audiosource.enabled = false;
			effect.SetActive(false);
			StartCoroutine(level3Manager.MoveBackChoi());
		}else if(time > 3){
			effect.SetActive(false);
			StartCoroutine(level3Manager.ChoiDone());
		}
	}
	
	private void OnTriggerStay2D(Collider2D other){
		if(other.tag == "box"){
			effect.SetActive(true);
			time += Time.deltaTime;
			audiosource.enabled = true;
			level3Manager.muitenhuongdan.SetActive(false);
			if(time > 3){
				GameObject effectsuccess = Instantiate (level3Manager.effect, level3Manager.popupBongTay[2].transform.position, Quaternion.identity)as GameObject;
				// The spawned success effect is removed after 2 seconds.
				Destroy (effectsuccess, 2);
				audiosource.enabled = false;
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
			}
		}
	}
	
	private void OnTriggerExit2D(Collider2D other){
		if(other.tag == "box"){
			effect.SetActive(false);
			audiosource.enabled = false;
			level3Manager.muitenhuongdan.SetActive(true);
		}
	}

}
