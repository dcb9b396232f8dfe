/*
 * Times a level and shows its result. Update adds frame time until FinishDone freezes the clock,
 * divides it by countThaoTac and animates stars by that ratio. It then enables the result buttons,
 * whose Replay, Next and Home calls load scenes.
 */
using UnityEngine;
using System.Collections;

public class FinishLevel : MonoBehaviour {

	public GameObject[] star;
	public GameObject[] button;
	public float time;
	public float countThaoTac;
	public bool checkTime;
	private SoundManager sound;
	private AudioSource audioSource;
	void Start()
	{
		sound = FindObjectOfType<SoundManager>();
		audioSource = GetComponent<AudioSource>();
	}
	void Update()
	{
		// Only FinishDone sets checkTime, so the clock stops once the result appears.
		if (!checkTime) {
			time+=Time.deltaTime;

		}
	}
	public IEnumerator FinishDone()
	{
		gameObject.transform.position = new Vector3(0, 0, -2);
		checkTime = true;
		// Example: 40 seconds over a countThaoTac of 5 gives 8, which is under 10, so every star
		// animates.
		float timeDone = time/countThaoTac;
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(gameObject, new Vector3(0.7f, 0.7f, 0.7f), 0.5f);
		yield return new WaitForSeconds(0.5f);
		// The panel's own AudioSource is switched on unless nowplay is 10.
		if(PlayerPrefs.GetInt("nowplay") != 10){
			audioSource.enabled=true;
		}
		if(timeDone < 10){
			for(int i =0; i < star.Length; i ++)
			{
				iTween.ScaleTo(star[i].gameObject, new Vector3(1.1f, 1.1f, 1.1f), 0.3f);
				yield return new WaitForSeconds(0.3f);
				sound.SuccessOne();
				iTween.ScaleTo(star[i].gameObject, new Vector3(1, 1f, 1), 0.2f);				
			}
		}else
			if(timeDone > 10 && timeDone <15)
		{
			// In the middle band every star but the last animates; above 15, all but the last two.
			for(int i =0; i < star.Length-1; i ++)
			{
				iTween.ScaleTo(star[i].gameObject, new Vector3(1.1f, 1.1f, 1.1f), 0.3f);
				yield return new WaitForSeconds(0.3f);
				sound.SuccessOne();
				iTween.ScaleTo(star[i].gameObject, new Vector3(1, 1f, 1), 0.2f);				
			}
		}
		else
			if(timeDone > 15)
		{
			for(int i =0; i < star.Length-2; i ++)
			{
				iTween.ScaleTo(star[i].gameObject, new Vector3(1.1f, 1.1f, 1.1f), 0.3f);
				yield return new WaitForSeconds(0.3f);
				sound.SuccessOne();
				iTween.ScaleTo(star[i].gameObject, new Vector3(1, 1f, 1), 0.2f);				
			}
		}
		// The result buttons become clickable here, after the star sequence has played.
		for(int i =0; i < button.Length; i ++)
		{
			button[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}
	public void Replay()
	{
		sound.Click();
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Next()
	{
		sound.Click();
		Application.LoadLevel("LoadLevel");
	}
	public void Home()
	{
		sound.Click();
		Application.LoadLevel("SelectLevel");
	}
}
