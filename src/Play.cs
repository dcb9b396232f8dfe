/*
 * Start-screen play button: shows its effects, pulses for one second, then has StartManager load
 * the LoadLevel scene.
 */
using UnityEngine;
using System.Collections;

public class Play : MonoBehaviour {

	public GameObject effect;
	public GameObject clickEffect;
	public StartManager startManager;
	void OnMouseDown()
	{
		StartCoroutine(Click());
	}
	
	IEnumerator Click()
	{
		effect.SetActive(true);
		clickEffect.SetActive(true);
		// Turning the collider off stops further taps from starting another Click before the scene
		// changes.
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		iTween.ScaleTo(gameObject, new Vector3(1,1,1), 0.5f);
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(gameObject, new Vector3(1.2f,1.2f,1.2f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		startManager.Play();
	}
}
