/*
 * Runs the start and end of level 2. Start sets the sound icons, writes the level number to
 * PlayerPrefs and starts PopupNoi. PopupNoi slides in and animates a speech popup, moves each
 * choice into place, and only then makes the choices clickable. Click spawns a short-lived effect
 * at the pointer. FinishLevel ticks the checklist and then hands over to FinishDone. The tool
 * scripts read countPeople and muitenhuongdan from here.
 */
using UnityEngine;
using System.Collections;

public class Level2Manager : MonoBehaviour {
	private FinishLevel finishLevel;
	private CheckList checkList;
	public SoundManager sound;
	public GameObject[] bacsy;
	public GameObject[] choose,choosePos;
	public GameObject background,tayhuongdan,muitenhuongdan,soundOff,soundOn,uiRight,effect,clickEffect,effectDone;
	public GameObject[] popupNoi;
	public Color brightColor,darkColor;
	public int countPeople;
	public bool checkFirst;
	private bool checkNoi;


	void Start () {
		// Reads the static flag, so it works before the SoundManager lookup below.
		if(SoundManager.checkSoundOff == false){
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}else if(SoundManager.checkSoundOff == true){
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}
		sound = FindObjectOfType<SoundManager>();
		finishLevel = FindObjectOfType<FinishLevel>();
		checkList = FindObjectOfType<CheckList>();
		PlayerPrefs.SetInt("nowplay",2);
		PlayerPrefs.SetInt("LoadLoad",2);
		finishLevel.countThaoTac = 10;
		StartCoroutine(sound.ChoLau());
		StartCoroutine(	PopupNoi());
	}
	IEnumerator PopupNoi () {
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(popupNoi[0].gameObject,iTween.Hash("position",popupNoi[1].transform.position,"time",1,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		sound.YtaTalkLv2();
		popupNoi[0].GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(3.5f);
		popupNoi[0].GetComponent<Animator>().enabled = false;
		
		
		
		// choose[i] moves to choosePos[i], so choosePos must have at least as many entries. With
		// three choices the loop takes 0.6 s, and each 0.5 s move overlaps the next one.
		for(int i = 0;i<choose.Length;i++){
			sound.MoveItem();
			iTween.MoveTo(choose[i].gameObject,iTween.Hash("position",choosePos[i].transform.position,"time",0.5f,"easetype",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.2f);
		}
		
		
		
		// Colliders are turned on only here, so nothing can be clicked during the intro.
		for(int i = 0;i<choose.Length;i++){
			choose[i].GetComponent<Animator>().enabled = true;
			choose[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}
	public void Click() {
		Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(mousePosition);
		GameObject dustSpawn = Instantiate (clickEffect, worldPos, Quaternion.identity)as GameObject;
		Destroy (dustSpawn, 1);
	}
	public IEnumerator FinishLevel () {
		background.SetActive(true);
		StartCoroutine(checkList.Stick(5));
		// The 3.5 s wait lets the checklist tick play before FinishDone starts.
		yield return new WaitForSeconds(3.5f);
		StartCoroutine(finishLevel.FinishDone());
	}
}
