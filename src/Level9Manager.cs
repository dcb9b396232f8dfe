/*
 * Runs one level as a chain of coroutines: an intro animation, a popupGiay for choosing
 * trangsucGiay items, a popupAo with two tabs of logo and trangtri choices, a timed icon-clicking
 * phase that drives Lucy's dance animations, fireworks, and a huychuong drag-and-drop that ends
 * the level. Each stage ends by enabling the collider of the next object and moving the arrow or
 * hand guide onto it, so the sequence only advances as the click handlers are called. During the
 * icon phase, MoveIcon and DanceStep hand control back and forth through the shared step1,
 * timeStep and checkDance fields. The flags checkPhao and checkDone stop the self-restarting
 * coroutines.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using System.Collections.Generic;
using System;
using Spine;
using Spine.Unity;
using UnityEngine.EventSystems;
using BayatGames.SaveGameFree.Examples;


public class Level9Manager : MonoBehaviour {

	/// <summary>
	/// Found in Start; FinishDone on it closes the level at the end of TraoHuyChuong, after
	/// checkList.Stick(6) has run.
	/// </summary>
	private FinishLevel finishLevel;
	private CheckList checkList;

	/// <summary>
	/// Public, but Start overwrites it with FindObjectOfType&lt;SoundManager&gt;, so any inspector
	/// value is replaced.
	/// </summary>
	public SoundManager sound;
	public GameObject background;
	public GameObject manden;
	public GameObject tayhuongdan;
	public GameObject muitenhuongdan;
	public GameObject soundOff;
	public GameObject soundOn;
	public GameObject ok;
	public GameObject loa;
	public GameObject tuong;
	public GameObject lucy;
	public GameObject lucy1;
	public GameObject ao;
	public GameObject ao1;
	public GameObject popupAo;
	public GameObject popupGiay;
	public GameObject giay;
	public GameObject effect;
	public GameObject effectPos;
	public GameObject effectDone;
	public GameObject clickEffect;
	public GameObject effectPhao;
	public GameObject currentPos;
	/// <summary>
	/// den and bongden are indexed in parallel by BatDen: 0 takes its poses from the giua arrays, 1
	/// from the phai arrays and 2 from the trai arrays.
	/// </summary>
	public GameObject[] den;
	public GameObject[] bongden;
	public GameObject[] dengiuaPos;
	public GameObject[] bonggiuaPos;
	public GameObject[] denphaiPos;
	public GameObject[] bongphaiPos;
	public GameObject[] dentraiPos;
	public GameObject[] bongtraiPos;
	public GameObject[] phaohoa;
	/// <summary>
	/// Indices 0 and 1 are the two tabs, 2 and 3 their open positions, and 4 and 5 their closed
	/// positions.
	/// </summary>
	public GameObject[] iconRight;
	/// <summary>
	/// iconClickPos 0..4 are the slots ExitTrangTri moves the icons to, and 5..9 the slots BanPhao
	/// moves them to, so it needs ten entries; Update and MoveIcon use only indices 0..3.
	/// </summary>
	public GameObject[] iconClick;
	public GameObject[] iconClickPos;

	/// <summary>
	/// iconTroi[i] flies from iconTroiPos[i] toward iconClick[i]; Update measures its vertical
	/// distance to ring vong[i].
	/// </summary>
	public GameObject[] iconTroi;
	public GameObject[] iconTroiPos;
	public GameObject[] vong;
	public GameObject[] iconDen;
	public GameObject[] dongdoiPos;
	public GameObject[] healthBar;
	public GameObject[] giamkhaoPos;
	public GameObject[] iconLogo;
	public GameObject[] logoPopup;
	public GameObject[] logoLucy;
	public GameObject[] iconTrangTri;
	public GameObject[] trantriPopup;
	public GameObject[] trangtriLucy;
	public GameObject[] iconTrangSuc;
	/// <summary>
	/// Entry i is paired with entry i+7, so this array needs at least iconTrangSuc.Length + 7
	/// entries.
	/// </summary>
	public GameObject[] trangsucGiay;
	/// <summary>
	/// Index 0 is the movable piece, 1 its resting spot, and 2 the target it is handed onto.
	/// </summary>
	public GameObject[] huychuong;

	private bool checkNoi;
	/// <summary>
	/// Shared by TrangSucGiay, ChangeLogo and ChangeTrangSuc: while it is true, choices still
	/// switch items but skip the praise sound and effect, and ChangeCheck clears it one second
	/// later.
	/// </summary>
	private bool checkThay;
	/// <summary>
	/// True from the start of DanceStep until just before DanceStep restarts MoveIcon; MoveIcon
	/// reads it to decide whether to restart itself.
	/// </summary>
	private bool checkDance;
	/// <summary>
	/// Set by BanPhao; after that, neither MoveIcon nor DanceStep starts another MoveIcon.
	/// </summary>
	private bool checkPhao;
	private bool checkDone;

	public Color darkColor;
	public Color brightColor;

	/// <summary>
	/// Index 0..3 of the current icon and dance move; RandomStep always replaces it with a
	/// different index.
	/// </summary>
	private int step1;
	private int step2;
	private int countStep;
	/// <summary>
	/// Set by Dance. It is zero until the first dance, so MoveIcon's first waits on it take no
	/// time.
	/// </summary>
	private float timeStep;
	/// <summary>
	/// Grows by 0.25 on each DanceStep and is used as the y scale of healthBar[1].
	/// </summary>
	private float valueHealth;
	private GiamKhaoLv4 giamkhao;

	// Use this for initialization
	void Start () {

		// The int overload of Random.Range excludes the maximum, so this gives 0..3.
		step1 = UnityEngine.Random.Range(0,4);
		giamkhao = FindObjectOfType<GiamKhaoLv4>();
		// The icons follow the static SoundManager.checkSoundOff, and the two branches cover both
		// of its values.
		if (!SoundManager.checkSoundOff)
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
		else if(SoundManager.checkSoundOff)
		{
			soundOff.SetActive(true);	
			soundOn.SetActive(false);
		}
		

		// Must be found before ChoLau is started below.
		sound = FindObjectOfType<SoundManager>();


		finishLevel = FindObjectOfType<FinishLevel>();
		checkList = FindObjectOfType<CheckList>();
		PlayerPrefs.SetInt("nowplay",9);
		PlayerPrefs.SetInt("LoadLoad",2);
		finishLevel.countThaoTac = 10;
		StartCoroutine (sound.ChoLau());
		// Nothing in the level is clickable until PopupNoi enables giay's collider.
		StartCoroutine (PopupNoi());
	}

	// Update is called once per frame
	void Update () {
		// Runs every frame for indices 0..3, so iconTroi, vong and iconClick need at least four
		// entries. Within 0.9 units vertically, iconClick[i] becomes clickable and animated and
		// the ring turns darkColor. Beyond 0.9 it is disabled, its rotation reset and the ring
		// turns brightColor. At exactly 0.9 neither branch runs and the previous state stays.
		for (int i = 0; i < 4; i++) {
			if (Mathf.Abs (iconTroi [i].transform.position.y - vong [i].transform.position.y) < 0.9f) {
                iconClick[i].GetComponent<CircleCollider2D>().enabled = true;
                iconClick[i].GetComponent<Animator>().enabled = true;
                // The hand goes to the current step's icon whichever index i triggered this.
                tayhuongdan.transform.position = iconClick[step1].transform.position;
				vong [i].GetComponent<SpriteRenderer> ().color = darkColor;
			}
			if (Mathf.Abs (iconTroi [i].transform.position.y - vong [i].transform.position.y) > 0.9f) {
                iconClick[i].GetComponent<CircleCollider2D>().enabled = false;
                iconClick[i].GetComponent<Animator>().enabled = false;
                iconClick[i].transform.eulerAngles = Vector3.zero;
				vong[i].GetComponent<SpriteRenderer>().color = brightColor; 

			}
		}
	}

	IEnumerator PopupNoi()
	{
		// Plays Lucy's talk line while lucy1 holds animator state 2 for six seconds, then returns
		// it to idle and guides to giay.
		yield return new WaitForSeconds(0.5f);
		sound.LucyTalkLv9();
		lucy1.GetComponent <Animator>().SetInteger("state",2);
		yield return new WaitForSeconds(6);
		lucy1.GetComponent <Animator>().SetInteger("state",0);
		muitenhuongdan.transform.position = giay.transform.position;
		muitenhuongdan.SetActive(true);
		giay.GetComponent<BoxCollider2D>().enabled = true;
	}

	public void Click()
	{
		// ScreenToWorldPoint treats z as the distance from the camera, so the effect spawns 20
		// units in front of the main camera under the pointer.
		Vector3 pos = new Vector3(Input.mousePosition.x,Input.mousePosition.y,20);
		Vector3 touchpos = Camera.main.ScreenToWorldPoint (pos); 
		GameObject eff = Instantiate(clickEffect, touchpos, Quaternion.identity) as GameObject;
		Destroy (eff,1f);
	}

	public IEnumerator BatDen()
	{
		// Each pass picks a pose for every light independently, tweens the lamp's rotation and
		// scale and the beam's position and scale over 0.5 s, and copies the pose's sorting order.
		int randomGiua = UnityEngine.Random.Range(0,dengiuaPos.Length);
		int randomPhai = UnityEngine.Random.Range(0,denphaiPos.Length);
		int randomTrai = UnityEngine.Random.Range(0,dentraiPos.Length);

		//Giua
		iTween.RotateTo(den[0].gameObject,iTween.Hash("rotation", dengiuaPos[randomGiua].transform.eulerAngles,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(den[0].gameObject,iTween.Hash("scale", dengiuaPos[randomGiua].transform.localScale,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(bongden[0].gameObject,iTween.Hash("position", bonggiuaPos[randomGiua].transform.position,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(bongden[0].gameObject,iTween.Hash("scale", bonggiuaPos[randomGiua].transform.localScale,"time",0.5f, "easetype", iTween.EaseType.linear));
		den[0].GetComponent <SpriteRenderer>().sortingOrder = dengiuaPos[randomGiua].GetComponent <SpriteRenderer>().sortingOrder;
		//Phai
		iTween.RotateTo(den[1].gameObject,iTween.Hash("rotation", denphaiPos[randomPhai].transform.eulerAngles,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(den[1].gameObject,iTween.Hash("scale", denphaiPos[randomPhai].transform.localScale,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(bongden[1].gameObject,iTween.Hash("position", bongphaiPos[randomPhai].transform.position,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(bongden[1].gameObject,iTween.Hash("scale", bongphaiPos[randomPhai].transform.localScale,"time",0.5f, "easetype", iTween.EaseType.linear));
		den[1].GetComponent <SpriteRenderer>().sortingOrder = denphaiPos[randomPhai].GetComponent <SpriteRenderer>().sortingOrder;
		//Trai
		iTween.RotateTo(den[2].gameObject,iTween.Hash("rotation", dentraiPos[randomTrai].transform.eulerAngles,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(den[2].gameObject,iTween.Hash("scale", dentraiPos[randomTrai].transform.localScale,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(bongden[2].gameObject,iTween.Hash("position", bongtraiPos[randomTrai].transform.position,"time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(bongden[2].gameObject,iTween.Hash("scale", bongtraiPos[randomTrai].transform.localScale,"time",0.5f, "easetype", iTween.EaseType.linear));
		den[2].GetComponent <SpriteRenderer>().sortingOrder = dentraiPos[randomTrai].GetComponent <SpriteRenderer>().sortingOrder;
		yield return new WaitForSeconds(0.5f);
		// Starts a new pass with no exit condition, so the lights keep moving until the coroutine
		// is stopped with this object.
		StartCoroutine(BatDen());
	}

	public IEnumerator PhaoHoa()
	{
		GameObject eff = Instantiate(effectPhao, phaohoa[2].transform.position, Quaternion.Euler(phaohoa[2].transform.eulerAngles)) as GameObject;
		GameObject ef1 = Instantiate(effectPhao, phaohoa[1].transform.position, Quaternion.Euler(phaohoa[1].transform.eulerAngles)) as GameObject;
		Destroy(eff,2f);
		Destroy(ef1,2f);
		// The int Random.Range gives 3 or 4 seconds between bursts; bursts repeat until BanPhao
		// sets checkDone.
		yield return new WaitForSeconds(UnityEngine.Random.Range(3,5));
		if (checkDone == false) {
			StartCoroutine (PhaoHoa ());
		}
	}

	public void RandomStep()
	{
		// Draws until the value differs from step1. For example, with step1 = 2, draws of 2 and
		// then 0 leave step1 = 0, so the same index never comes twice in a row.
		while (true) {
			step2 = UnityEngine.Random.Range(0,4);
			if (step2 != step1) {step1 = step2; break;}
		}
	}

	public IEnumerator MoveIcon()
	{
		// The icon takes 1.9 s to reach iconClick[step1]; Update opens the click window as it
		// nears the ring, and after 2 s the ring hides and the icon snaps back.
		vong[step1].SetActive(true);
		iTween.MoveTo(iconTroi[step1].gameObject, iTween.Hash("position", iconClick[step1].transform.position, "time", 1.9f,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(2);
		vong[step1].SetActive(false);
		iconTroi[step1].transform.position = iconTroiPos[step1].transform.position;
		// False means no DanceStep began during this pass: the hand moves to giamkhaoPos[2], a new
		// step is drawn after timeStep + 1 s, and the loop restarts. If true, this coroutine ends
		// and DanceStep restarts it.
		if (checkDance == false) {
			tayhuongdan.transform.position = giamkhaoPos[2].transform.position;
		yield return new WaitForSeconds(timeStep);
		RandomStep();
		yield return new WaitForSeconds(1f);
		if (checkPhao == false) {
			StartCoroutine(MoveIcon());
		}
		}
	}

	public void Dance(int step)
	{
		// Maps a step to an animator state and its duration: 0 gives state 2 for 2.8 s, 1 gives
		// state 3 for 1.63 s, 2 gives state 5 for 2.67 s, and 3 gives state 6 for 1.63 s. Any
		// other value changes nothing.
		if (step == 0) {
			lucy.GetComponent<Animator>().SetInteger("state",2);
			timeStep = 2.8f;
		}
			else if (step == 1) {
				lucy.GetComponent<Animator>().SetInteger("state",3);
				timeStep = 1.63f;
		}
			else if (step == 2) {
				lucy.GetComponent<Animator>().SetInteger("state",5);
				timeStep = 2.67f;
		}
			else if (step == 3) {
				lucy.GetComponent<Animator>().SetInteger("state",6);
				timeStep =1.63f;
		}
	}

	public IEnumerator DanceStep()
		{				
					// A whole pass takes 2 × timeStep + 1 s. For example, step1 = 0 gives 2.8 +
					// 2.8 + 1 = 6.6 s.
					tayhuongdan.SetActive (false);
					tuong.GetComponent<BoxCollider2D>().enabled = true;
					checkDance = true;
					countStep++;
					valueHealth+=0.25f;
					Click ();
					Dance (step1);
					// Calls 1 to 4 scale the bar to 0.25, 0.5, 0.75 and 1.0. From the fifth call
					// the bar stays put while valueHealth keeps growing.
					if (countStep < 5) {
						iTween.ScaleTo (healthBar [1].gameObject, new Vector3 (1, valueHealth, 1), 0.3f);
					}
					lucy.transform.eulerAngles = Vector3.zero;
					GameObject eff = Instantiate (effect, Vector3.zero, Quaternion.identity) as GameObject;
					Destroy (eff, 1);
					yield return new WaitForSeconds (timeStep);
					// A y rotation of 1440 degrees is four full turns, spread over the second
					// timeStep.
					iTween.RotateTo (lucy.gameObject, iTween.Hash ("rotation", new Vector3 (0, 360 * 4, 0), "time",timeStep, "easetype", iTween.EaseType.linear));
					yield return new WaitForSeconds (timeStep);
					// The fourth dance arms phaohoa[0] and shows the animated phaohoa[3]; BanPhao
					// turns both off again.
					if (countStep == 4) {
						phaohoa[0].GetComponent<CircleCollider2D>().enabled = true;
						phaohoa[3].GetComponent<Animator>().enabled = true;
						phaohoa[3].SetActive(true);
					}
					tuong.GetComponent<BoxCollider2D>().enabled = false;
					lucy.GetComponent<Animator>().SetInteger("state",0);
					// The next step is drawn while checkDance is still true, so a MoveIcon pass
					// ending now will not also restart the loop.
					RandomStep();
					yield return new WaitForSeconds(1f);
					checkDance = false;
					if (checkPhao == false) {
					StartCoroutine(MoveIcon());
					}
		}

	public IEnumerator BanPhao()
	{
		healthBar[0].SetActive(false);
		phaohoa[0].GetComponent<CircleCollider2D>().enabled = false;
		phaohoa[3].SetActive(false);
		// Stops the icon and dance loop; the fireworks run until checkDone is set about eight
		// seconds later.
		checkPhao = true;
		StartCoroutine(PhaoHoa());
		tuong.GetComponent<BoxCollider2D>().enabled = true;
		yield return new WaitForSeconds(2f);
		sound.MoveItem();
		for (int i = 0; i < 5; i++) {
			iTween.MoveTo(iconClick[i].gameObject, iconClickPos[i+5].transform.position, 0.3f);
		}
		tuong.GetComponent<BoxCollider2D>().enabled = false;
		// giamkhaoPos[0] moves to giamkhaoPos[1], the giamkhao skeleton loops cambien and then
		// ngoi, and the piece bounces in and becomes clickable.
		iTween.MoveTo(giamkhaoPos[0].gameObject, iTween.Hash("position", giamkhaoPos[1].transform.position, "time", 1,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(3f);
		giamkhaoPos[1].SetActive(true);
		giamkhao.skeleton.state.SetAnimation(0, giamkhao.cambien, true);
		yield return new WaitForSeconds(3f);
		PlayerPrefs.SetInt("level8",8);
		checkDone = true;
		giamkhao.skeleton.state.SetAnimation(0, giamkhao.ngoi, true);
		yield return new WaitForSeconds(1f);
		sound.MoveItem();
		iTween.MoveTo(giamkhaoPos[0].gameObject, iTween.Hash("position", giamkhaoPos[2].transform.position, "time", 1,"easetype",iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		sound.MoveItem();
		iTween.MoveTo(huychuong[0].gameObject, iTween.Hash("position", huychuong[1].transform.position, "time", 1,"easetype",iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(1f);
		huychuong[0].GetComponent<CircleCollider2D>().enabled = true;
		huychuong[0].GetComponent<Animator>().enabled = true;
	}

	/// <summary>
	/// Stops the piece's wobble, enables huychuong[2]'s collider as the drop target, and shows the
	/// arrow over it.
	/// </summary>
	public void DragHuyChuong()
	{
		Click();
		huychuong[2].GetComponent<BoxCollider2D>().enabled = true;
		huychuong[0].GetComponent<Animator>().enabled = false;
		huychuong[0].transform.eulerAngles = Vector3.zero;
		muitenhuongdan.transform.position = huychuong[2].transform.position;
		muitenhuongdan.SetActive(true);
	}

	public IEnumerator MoveBackHuyChuong()
	{
		sound.MoveItem();
		muitenhuongdan.SetActive(false);
		// The collider stays off during the 0.3 s return tween and is re-enabled when the piece is
		// back at huychuong[1].
		huychuong[0].GetComponent<CircleCollider2D>().enabled = false;
		iTween.MoveTo(huychuong[0].gameObject, huychuong[1].transform.position, 0.3f);
		yield return new WaitForSeconds(0.3f);
		huychuong[0].GetComponent<CircleCollider2D>().enabled = true;
		huychuong[0].GetComponent<Animator>().enabled = true;
	}

	public IEnumerator TraoHuyChuong()
	{
		PlayerPrefs.SetInt("level10",10);
		sound.ZoomIn();
		huychuong[0].GetComponent<CircleCollider2D>().enabled = false;
		iTween.MoveTo(huychuong[0].gameObject, iTween.Hash("position", huychuong[2].transform.position, "time",0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(huychuong[0].gameObject, iTween.Hash("rotation", huychuong[2].transform.eulerAngles, "time",0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		// After the 0.5 s tween the moving piece is hidden and scaled to zero, and the target's
		// own sprite is shown, so the piece appears to stay on the target.
		huychuong[0].GetComponent<SpriteRenderer>().enabled = false;
		huychuong[0].transform.localScale = Vector3.zero;
		huychuong[2].GetComponent<SpriteRenderer>().enabled = true;
		sound.SuccessTwo();
		GameObject eff = Instantiate(effect,huychuong[2].transform.position,Quaternion.identity) as GameObject;
		Destroy(eff,2f);
		// About 8 s of waits pass between the hand-over and FinishDone.
		yield return new WaitForSeconds(3);
		effectDone.SetActive(true);
		yield return new WaitForSeconds(1);
		background.SetActive(true);
		StartCoroutine (checkList.Stick(6));
		yield return new WaitForSeconds(4f);
		StartCoroutine(finishLevel.FinishDone());
	}

	public void PopupGiayClick()
	{
		Click();
		// Turning off giay's collider keeps the popup from reopening while it is open.
		giay.GetComponent<BoxCollider2D>().enabled = false;
		muitenhuongdan.SetActive(false);
		iTween.ScaleTo(popupGiay.gameObject,iTween.Hash("scale", new Vector3(1,1,1),"time",0.5f, "easetype", iTween.EaseType.easeOutBounce));
		sound.ZoomOut();
	}

	public void TrangSucGiay(int count)
	{
		Click();
		// Only entries count and count + 7 stay active. For example, count = 2 shows entries 2 and
		// 9 and hides the rest.
		for (int i = 0; i < iconTrangSuc.Length; i++) {
			if (i != count) {
				trangsucGiay[i].SetActive(false);
				trangsucGiay[i+7].SetActive(false);
			}
		}
		trangsucGiay[count].SetActive(true);
		trangsucGiay[count+7].SetActive(true);
		if (checkThay == false) {
			sound.GirlKhenDep();
			GameObject eff = Instantiate (effect, trangsucGiay [count].transform.position, Quaternion.identity) as GameObject;
			Destroy (eff, 1f);
			checkThay = true;
			Invoke ("ChangeCheck", 1f);
		}
	}

	public IEnumerator ExitGiay()
	{
		sound.ZoomIn();
		// lucy replaces lucy1 here, and the next stage is ao.
		lucy.SetActive(true);
		lucy1.SetActive(false);
		iTween.ScaleTo(popupGiay.gameObject,iTween.Hash("scale", Vector3.zero,"time",0.5f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(0.5f);
		muitenhuongdan.transform.position = ao.transform.position;
		muitenhuongdan.SetActive(true);
		ao.GetComponent<BoxCollider2D>().enabled = true;
	}

	public IEnumerator PopupAoClick()
	{
		Click();
		ao.GetComponent<BoxCollider2D>().enabled = false;
		muitenhuongdan.SetActive(false);
		iTween.ScaleTo(popupAo.gameObject,iTween.Hash("scale", new Vector3(1,1,1),"time",0.5f, "easetype", iTween.EaseType.easeOutBounce));
		sound.ZoomOut();
		yield return new WaitForSeconds(0.5f);
		// The tabs slide in 0.3 s apart and become clickable together with the five logo icons,
		// which are the list shown first.
		for (int i = 0; i < 2; i++) {
			sound.MoveItem();
			iTween.MoveTo(iconRight[i].gameObject, iTween.Hash("position", iconRight[i+2].transform.position, "time",0.5f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds(0.3f);
		}
		yield return new WaitForSeconds(0.5f);
		for (int i = 0; i < 2; i++) {
			iconRight[i].GetComponent <CircleCollider2D>().enabled = true;
		}
		for (int i = 0; i < 5; i++) {
			iconLogo[i].GetComponent <CircleCollider2D>().enabled = true;
		}
	}

	public IEnumerator IconAoClick(int count)
	{
		Click();
		// Both tabs stay disabled while the chosen list appears one icon every 0.2 s. Only the
		// other tab is re-enabled afterwards, so the open tab can't be chosen again and no second
		// switch can overlap the reveal.
		for (int i = 0; i < 2; i++) {
			iconRight[i].GetComponent <CircleCollider2D>().enabled = false;
			iconRight[i].GetComponent <Animator>().enabled = false;
			iconRight [i].transform.eulerAngles = Vector3.zero;
		}
		if (count == 0) {
			for (int i = 0; i < 5; i++) {
				iconLogo[i].SetActive (false);
				iconLogo[i].GetComponent <CircleCollider2D>().enabled = false;
				iconLogo[i].GetComponent <Animator>().enabled = false;
			}
			for (int i = 0; i < 5; i++) {
				iconTrangTri[i].SetActive (true);
				yield return new WaitForSeconds (0.2f);
			}
			for (int i = 0; i < 5; i++) {
				iconTrangTri[i].GetComponent <CircleCollider2D>().enabled = true;
				iconTrangTri[i].GetComponent <Animator>().enabled = true;
			}
			iconRight[1].GetComponent <CircleCollider2D>().enabled = true;
		} else if (count == 1) {
			for (int i = 0; i < 5; i++) {
				iconTrangTri[i].SetActive (false);
				iconTrangTri[i].GetComponent <CircleCollider2D>().enabled = false;
				iconTrangTri[i].GetComponent <Animator>().enabled = false;
			}
			for (int i = 0; i < 5; i++) {
				iconLogo[i].SetActive (true);
				yield return new WaitForSeconds (0.2f);
			}
			for (int i = 0; i < 5; i++) {
				iconLogo[i].GetComponent <CircleCollider2D>().enabled = true;
				iconLogo[i].GetComponent <Animator>().enabled = true;
			}
			iconRight[0].GetComponent <CircleCollider2D>().enabled = true;
		}
		sound.SuccessOne();
		iconRight[count].GetComponent <Animator>().enabled = true;
	}

	public void ChangeLogo(int count)
	{
		Click();
		// ok appears after any choice; only index count of logoPopup and logoLucy stays active.
		ok.SetActive (true);
		for (int i = 0; i < 5; i++) {
			if (i != count) {
				logoPopup[i].SetActive(false);
				logoLucy[i].SetActive(false);
			}
		}
		logoPopup [count].SetActive (true);
		logoLucy[count].SetActive(true);
		if (checkThay == false) {
			sound.GirlKhenDep();
			GameObject eff = Instantiate (effect, logoPopup [count].transform.position, Quaternion.identity) as GameObject;
			Destroy (eff, 1f);
			checkThay = true;
			Invoke ("ChangeCheck", 1f);
		}
	}

	public void ChangeTrangSuc(int count)
	{
		Click();
		// Works like ChangeLogo, but for trantriPopup and trangtriLucy.
		ok.SetActive (true);
		for (int i = 0; i < 5; i++) {
			if (i != count) {
				trantriPopup[i].SetActive(false);
				trangtriLucy[i].SetActive(false);
			}
		}
		trantriPopup [count].SetActive (true);
		trangtriLucy[count].SetActive(true);
		if (checkThay == false) {
			sound.GirlKhenDep();
			GameObject eff = Instantiate (effect, trantriPopup [count].transform.position, Quaternion.identity) as GameObject;
			Destroy (eff, 1f);
			checkThay = true;
			Invoke ("ChangeCheck", 1f);
		}
	}

	/// <summary>
	/// Invoked by name through Invoke in three handlers, so renaming it breaks them.
	/// </summary>
	public void ChangeCheck()
	{
		checkThay = false;
	}

	public IEnumerator ExitTrangTri()
	{
		sound.ZoomIn();
		// Closes popupAo, parks the tabs at iconRight[4] and [5], and brings the five click icons
		// in 0.2 s apart. It then starts the lights and, one second later, the health bar and the
		// MoveIcon loop.
		iTween.ScaleTo(popupAo.gameObject,iTween.Hash("scale", Vector3.zero,"time",0.5f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(0.5f);
		for (int i = 0; i < 2; i++) {
			sound.MoveItem();
			iTween.MoveTo(iconRight[i].gameObject, iTween.Hash("position", iconRight[i+4].transform.position, "time",0.5f, "easetype", iTween.EaseType.easeOutBounce));
		}
		yield return new WaitForSeconds(0.5f);
		for (int i = 0; i < 5; i++) {
			sound.MoveItem();
			iTween.MoveTo(iconClick[i].gameObject, iTween.Hash("position", iconClickPos[i].transform.position, "time",0.5f, "easetype", iTween.EaseType.easeOutBounce));
			yield return new WaitForSeconds(0.2f);
		}
		StartCoroutine(BatDen());
		loa.GetComponent <Animator>().enabled = true;
		yield return new WaitForSeconds(1);
		healthBar[0].SetActive(true);
		StartCoroutine(MoveIcon());

	}
}
