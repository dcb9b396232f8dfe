/*
 * Sets up the start screen: it records that the next load comes from the menu, shows the music
 * button that matches the shared sound flag, and starts three looping light animations. Buttons on
 * the screen call QuitNo, OpenPolicy and Play, and use the public music and policy objects.
 */
using UnityEngine;
using System.Collections;

public class StartManager : MonoBehaviour {

	public GameObject MusicOn;
	public GameObject MusicOff;
	public GameObject policy;
	public GameObject openPrivacy;
	public GameObject soundOff;
	public GameObject soundOn;
	public GameObject den1;
	public GameObject bongden1;
	public GameObject den2;
	public GameObject bongden2;
	public GameObject den3;
	public GameObject bongden3;
	public GameObject[] den1Pos;
	public GameObject[] bongden1Pos;
	public GameObject[] den2Pos;
	public GameObject[] bongden2Pos;
	public GameObject[] den3Pos;
	public GameObject[] bongden3Pos;
	bool checkPolicy;
	bool checkQuit;

	void Start()
	{
		// A startlevel of 20 tells Loading to return to SelectLevel instead of loading a numbered
		// level.
		PlayerPrefs.SetInt("LoadLoad", 0);
		PlayerPrefs.SetInt("startlevel", 20);
		// Here checkSoundOff true means sound is on: OnStart sets it and shows MusicOff, matching
		// this branch.
		if(SoundManager.checkSoundOff)
		{
			MusicOff.SetActive(true);
			MusicOn.SetActive(false);		
		}
		else if(!SoundManager.checkSoundOff)
		{
			MusicOn.SetActive(true);
			MusicOff.SetActive(false);	
		}
		StartCoroutine(Den1());
		StartCoroutine(Den2());
		StartCoroutine(Den3());
	}
	/// <summary>
	/// Clears both flags; ExitPolocy and QuitHome call it.
	/// </summary>
	public void QuitNo()
	{
		checkPolicy = false;
		checkQuit = false;
	}

	public void OpenPolicy()
	{
		checkPolicy = true;
		policy.SetActive(true);
	}
	public void Play()
	{
		// Goes through the LoadLevel scene rather than straight to a level.
		Application.LoadLevel("LoadLevel");
	}
	/// <summary>
	/// Each pass picks one random index and, over one second, tweens den1 to that entry's rotation
	/// and scale and bongden1 to the same index's position and scale. bongden1Pos therefore needs
	/// at least as many entries as den1Pos. The coroutine then restarts itself, so it loops for the
	/// life of the scene.
	/// </summary>
	IEnumerator Den1()
	{
		int random = Random.Range(0, den1Pos.Length);
		iTween.RotateTo(den1.gameObject, iTween.Hash( "rotation", den1Pos[random].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(den1.gameObject, iTween.Hash("scale", den1Pos[random].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(bongden1.gameObject, iTween.Hash(
			"position", bongden1Pos[random].transform.position,
			 "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(bongden1.gameObject, iTween.Hash("scale",
			bongden1Pos[random].transform.localScale,
          "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		StartCoroutine(Den1());
	}
	/// <summary>
	/// Same loop as Den1 for the second pair; the three loops run independently with their own
	/// random picks.
	/// </summary>
	IEnumerator Den2()
	{
		int random = Random.Range(0, den2Pos.Length);
		iTween.RotateTo(den2.gameObject, iTween.Hash( "rotation", den2Pos[random].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(den2.gameObject, iTween.Hash("scale", den2Pos[random].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(bongden2.gameObject, 
			iTween.Hash(
			"position", bongden2Pos[random].transform.position,
			 "time", 1, "easetype", iTween.EaseType.linear));
		
		iTween.ScaleTo(bongden2.gameObject, iTween.Hash("scale",
			bongden2Pos[random].transform.localScale,
          "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		StartCoroutine(Den2());
	}
	IEnumerator Den3()
	{
		int random = Random.Range(0, den3Pos.Length);
		iTween.RotateTo(den3.gameObject, iTween.Hash( "rotation", den3Pos[random].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(den3.gameObject, iTween.Hash("scale", den3Pos[random].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(bongden3.gameObject, iTween.Hash(
			"position", bongden3Pos[random].transform.position,
			 "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(bongden3.gameObject, iTween.Hash("scale",
			bongden3Pos[random].transform.localScale,
          "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1);
		StartCoroutine(Den3());
	}
}
