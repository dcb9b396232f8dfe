/*
 * Plays a pop-up checklist: it grows with a zoom-out sound, reveals the stick objects one at a
 * time half a second apart with a success sound, then shrinks to nothing.
 */
using UnityEngine;
using System.Collections;

public class CheckList : MonoBehaviour {

	private SoundManager sound;
	public GameObject[] stick;
	void Start()
	{
		sound = FindObjectOfType<SoundManager>();
	}
	/// <summary>
	/// Callers must run this through StartCoroutine, and length must not exceed stick.Length.
	/// </summary>
	public IEnumerator Stick(int length)
	{
		sound.ZoomOut();
		iTween.ScaleTo(gameObject, new Vector3(1.5f, 1.5f, 1.5f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		for(int i =0; i < length; i++)
		{
			stick[i].SetActive(true);
			sound.SuccessOne();
			yield return new WaitForSeconds(0.5f);
		}
		iTween.ScaleTo(gameObject, Vector3.zero, 0.5f);
		sound.ZoomIn();
	}
}
