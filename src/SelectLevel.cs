/*
 * A click on a level button starts Click, which notifies selectManager and disables every level
 * collider so no second click can start. It then stores countLevel as nowplay and, after a
 * half-second iTween scale to 1, loads the LoadLevel scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using  TouchScript.Tap;
using UnityEngine.SceneManagement;

public class SelectLevel : MonoBehaviour
{

	public 	int	countLevel;
	public SelectManager selectManager;
	void OnMouseDown()
	{
		
		StartCoroutine(Click());

	}

		private  IEnumerator Click()
	{
		selectManager.Click();
		for(int i=0;i<selectManager.level.Length;i++)
		{
			selectManager.level[i].GetComponent<BoxCollider2D>().enabled=false;
		}
		PlayerPrefs.SetInt("nowplay",countLevel); 
		gameObject.GetComponent<Animator>().enabled=false;

		iTween.ScaleTo(gameObject,new Vector3(1,1,1),0.5f);

		yield return new WaitForSeconds(0.5f);


		Application.LoadLevel("LoadLevel");
		
	}



}
