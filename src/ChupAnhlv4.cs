/*
 * On click, starts the manager's ChupAnh coroutine and shows the effect object for two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChupAnhlv4 : MonoBehaviour {

	public GameObject effect;
	Level4Manager level4Manager;
	// Use this for initialization
	void Start () {
		level4Manager = FindObjectOfType<Level4Manager>();
	}
	
	void OnMouseDown()
	{
		 StartCoroutine(ChupAnh());
	}
	IEnumerator ChupAnh()
	{
		// Not awaited, so the two-second effect timer runs alongside it.
		StartCoroutine(level4Manager.ChupAnh());
		effect.SetActive(true);

		yield return new WaitForSeconds(2f);

		effect.SetActive(false);
	}
}
