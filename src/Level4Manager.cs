/*
 * Runs level 4 as a chain of coroutines. Most steps end by sliding the next interactive object in
 * and enabling its collider, so the player goes through the steps in order: place buc, then co,
 * pick options from the right-hand panels, press OK, then the lamp, fireworks and camera icons,
 * and finally one shared ending. Click handler scripts such as OkLv4 start these coroutines with
 * their own StartCoroutine, so the coroutines run on the handler's object. Flags such as
 * checkLeft, checkDone and checkEnd carry state between steps. The count fields are read as the
 * current choice, so they must be set before the matching method runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level4Manager : MonoBehaviour 
{

	FinishLevel finishLevel;
	CheckList checkList;
    //Sound
    public SoundManager sound;
	//END


	//	GameObject
	public GameObject background, manden, tayhuongdan, muitenhuongdan, soundOff, soundOn, hoa, setting, next, effect, effect1, effectDone, clickEffect, effectPhao;
	public GameObject[] den, denpos1, denpos2, phaohoa, popupNoi, uiRight, uiRightPos, uiLeft, uiLeftPos;
	public GameObject[] buc, co, mauco, bieutuong, dungcu, exit;
	public GameObject[] iconDen, iconPhaoHoa, iconMayAnh, giamkhaoPos, evanPos;

	public int countUIRight, countBieuTuong, countMauCo, countDungCu;
	/// <summary>
	/// checkLeft records whether a left panel is already shown, checkDone stops the fireworks loop,
	/// and checkEnd lets only one ending run. checkCo, checkBieuTuong and checkDungCu each turn
	/// true the first time their option group is chosen.
	/// </summary>
	bool checkNoi, checkLeft, checkDone, checkCo, checkBieuTuong, checkDungCu, checkEnd;

	//END GameObject

	//	Variable
	public Color brightColor;
	//END

	EvanLv4 evan;
	GiamKhaoLv4 giamkhao;
	AudioSource audioSource;
	public GameObject[] changeBody;

	void Start()
	{
		audioSource = GetComponent<AudioSource>();
		evan = FindObjectOfType<EvanLv4> ();
		giamkhao = FindObjectOfType<GiamKhaoLv4> ();

		//Sounds
		if (SoundManager.checkSoundOff == false)
		{
			// checkSoundOff is static, so the on/off buttons are set from it before the
			// SoundManager instance is looked up.
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		}
		else if(SoundManager.checkSoundOff == true)
		{
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		}
		sound = FindObjectOfType<SoundManager> ();

		finishLevel = FindObjectOfType<FinishLevel> ();
		checkList = FindObjectOfType<CheckList> ();
		// These PlayerPrefs keys and countThaoTac are written on every load of the level, before
		// any step can run.
		PlayerPrefs.SetInt ("nowplay", 4);
		PlayerPrefs.SetInt ("LoadLoad", 2);
		finishLevel.countThaoTac = 10;

		// Both coroutines run on this component, so destroying it or deactivating its object stops
		// them.
		StartCoroutine (sound.ChoLau ());

		StartCoroutine (PopupNoi ());
	}

	#region Popup
	IEnumerator PopupNoi()
	{
		// Timing: after 0.5 s the talk sound plays with animator state 2 for 5 s, then the body
		// returns to state 0 and buc[0] bounces from its start to buc[1].
		yield return new WaitForSeconds (0.5f);
		sound.EvansTalkLv4 ();
		changeBody [0].GetComponent<Animator> ().SetInteger ("state", 2);
		yield return new WaitForSeconds (5f);
		changeBody [0].GetComponent<Animator> ().SetInteger ("state", 0);
		sound.MoveItem ();
		iTween.MoveTo (buc [0].gameObject, iTween.Hash ("position", buc [1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds (0.5f);
		// The collider is enabled only after the 0.5 s bounce, so buc[0] cannot be grabbed in
		// mid-flight.
		buc [0].GetComponent<BoxCollider2D> ().enabled = true;
	}
	#endregion

	public void Click()
	{
		// z = 20 places the click effect 20 world units in front of the main camera, where
		// ScreenToWorldPoint resolves the mouse position.
		Vector3 pos = new Vector3  (Input.mousePosition.x, Input.mousePosition.y, 20);
		Vector3 mouse =	Camera.main.ScreenToWorldPoint (pos);
		GameObject eff = (GameObject) Instantiate (clickEffect, mouse, Quaternion.identity);
		Destroy (eff, 1f);
	}

	#region Xep Buc
	public void DragBuc()
	{
		Click ();
		// Turning the animator off freezes its motion, and the rotation is zeroed so the piece is
		// dragged upright. buc[2], the target outline, is visible only while dragging.
		buc [0].GetComponent<Animator> ().enabled = false;

		buc [0].transform.eulerAngles = new Vector3 (0f, 0f, 0f);
		buc [2].GetComponent<SpriteRenderer> ().enabled = true;
	}

	public IEnumerator MoveBackBuc()
	{
		// The collider is off during the 0.3 s return so a new drag cannot start mid-tween. The
		// animator resumes only once the piece is back at buc[1].
		buc [0].GetComponent<BoxCollider2D> ().enabled = false;
		buc [2].GetComponent<SpriteRenderer> ().enabled = false;
		sound.MoveItem ();
		iTween.MoveTo (buc [0].gameObject, buc [1].transform.position, 0.3f);
		yield return new WaitForSeconds (0.3f);
		buc [0].GetComponent<BoxCollider2D> ().enabled = true;
		buc [0].GetComponent<Animator> ().enabled = true;
	}

	public IEnumerator XepBuc()
	{
		buc [0].GetComponent<BoxCollider2D> ().enabled = false;
		// buc[0] moves and scales onto buc[2] over 0.5 s. Then buc[0] is hidden, buc[2] is tinted
		// brightColor so the slot looks filled, and buc[3] and buc[4] are switched on.
		iTween.MoveTo (buc [0].gameObject, iTween.Hash ("position", buc [2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (buc [0].gameObject, iTween.Hash ("scale", buc [2].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		sound.ZoomIn ();
		yield return new WaitForSeconds (0.5f);
		GameObject eff = (GameObject) Instantiate (effect, buc [2].transform.position, Quaternion.identity);
		Destroy (eff, 2f);
		buc [0].GetComponent<SpriteRenderer> ().enabled = false;
		buc [2].GetComponent<SpriteRenderer> ().color = brightColor;
		buc [3].SetActive (true);
		buc [4].SetActive (true);

		// After a 1 s pause the co piece bounces to co[1] and becomes draggable, which opens the
		// next placement step.
		yield return new WaitForSeconds (1f);
		sound.MoveItem ();
		iTween.MoveTo (co [0].gameObject, iTween.Hash ("position", co [1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds (0.5f);
		co [0].GetComponent<BoxCollider2D> ().enabled = true;
	}
	#endregion

	#region Xep Co
	public void DragCo()
	{
		Click ();
		// Same drag, return and placement pattern as for buc, using co[0] as the piece, co[1] as
		// its home and co[2] as its target.
		co [0].GetComponent<Animator> ().enabled = false;

		co [0].transform.eulerAngles = new Vector3 (0f, 0f, 0f);
		co [2].GetComponent<SpriteRenderer> ().enabled = true;
	}

	public IEnumerator MoveBackCo()
	{
		co [0].GetComponent<BoxCollider2D> ().enabled = false;
		co [2].GetComponent<SpriteRenderer> ().enabled = false;
		sound.MoveItem ();
		iTween.MoveTo (co [0].gameObject, co [1].transform.position, 0.3f);
		yield return new WaitForSeconds (0.3f);
		co [0].GetComponent<BoxCollider2D> ().enabled = true;
		co [0].GetComponent<Animator> ().enabled = true;
	}

	public IEnumerator XepCo()
	{
		co [0].GetComponent<BoxCollider2D> ().enabled = false;
		iTween.MoveTo (co [0].gameObject, iTween.Hash ("position", co [2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (co [0].gameObject, iTween.Hash ("scale", co [2].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		sound.ZoomIn ();
		yield return new WaitForSeconds (0.5f);
		GameObject eff = (GameObject) Instantiate (effect, co [2].transform.position, Quaternion.identity);
		Destroy (eff, 2f);
		co [0].GetComponent<SpriteRenderer> ().enabled = false;
		co [2].GetComponent<SpriteRenderer> ().color = brightColor;

		yield return new WaitForSeconds (1f);
		// The three uiRight items start 0.3 s apart and take 0.5 s each. For example, item 2
		// starts at 0.6 s and arrives at 1.1 s. Their animators and colliders are turned on once
		// the last one has started moving.
		iTween.MoveTo (changeBody [0].gameObject, iTween.Hash ("position", changeBody [1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 3; i++)
		{
			sound.MoveItem ();
			iTween.MoveTo (uiRight [i].gameObject, iTween.Hash ("position", uiRightPos [i].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
		}
		for (int i = 0; i < 3; i++)
		{
			uiRight [i].GetComponent<Animator> ().enabled = true;
			uiRight [i].GetComponent<BoxCollider2D> ().enabled = true;
		}
	}
	#endregion

	public IEnumerator BatDen()
	{
		// Integer Random.Range excludes its upper bound, so every index is a valid pose, and two
		// lamps may draw the same pose. Each lamp also takes its pose's sortingOrder so that it
		// layers like that pose.
		int random = Random.Range (0, denpos1.Length);
		int random1 = Random.Range (0, denpos1.Length);
		iTween.RotateTo (den [0].gameObject, iTween.Hash ("rotation", denpos1 [random].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
		den [0].GetComponent<SpriteRenderer> ().sortingOrder = denpos1 [random].GetComponent<SpriteRenderer> ().sortingOrder;
		iTween.RotateTo (den [1].gameObject, iTween.Hash ("rotation", denpos1 [random1].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
		den [1].GetComponent<SpriteRenderer> ().sortingOrder = denpos1 [random1].GetComponent<SpriteRenderer> ().sortingOrder;

		int random2 = Random.Range (0, denpos2.Length);
		int random3 = Random.Range (0, denpos2.Length);
		iTween.RotateTo (den [2].gameObject, iTween.Hash ("rotation", denpos2 [random2].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
		den [2].GetComponent<SpriteRenderer> ().sortingOrder = denpos2 [random2].GetComponent<SpriteRenderer> ().sortingOrder;
		iTween.RotateTo (den [3].gameObject, iTween.Hash ("rotation", denpos2 [random3].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
		den [3].GetComponent<SpriteRenderer> ().sortingOrder = denpos2 [random3].GetComponent<SpriteRenderer> ().sortingOrder;

		// A new copy of this coroutine starts every 0.5 s with no exit test, so the lamps keep
		// swinging for as long as the host object runs coroutines.
		yield return new WaitForSeconds (0.5f);
		StartCoroutine(BatDen ());
	}

	public IEnumerator PhaoHoa()
	{
		// Two bursts spawn at phaohoa[0] and phaohoa[1] with those objects' rotations, and each
		// burst is removed after 2 s.
		GameObject eff =(GameObject) Instantiate (effectPhao, phaohoa [0].transform.position, Quaternion.Euler(phaohoa [0].transform.eulerAngles));
		GameObject eff1 =(GameObject) Instantiate (effectPhao, phaohoa [1].transform.position, Quaternion.Euler(phaohoa [1].transform.eulerAngles));
		Destroy (eff, 2f);
		Destroy (eff1, 2f);
		// Integer Random.Range(5, 10) gives a whole 5 to 9 s gap between bursts. The loop stops
		// once the ending sets checkDone.
		yield return new WaitForSeconds (Random.Range (5, 10));
		if (checkDone == false)
		{
			StartCoroutine (PhaoHoa ());
		}
	}

	public IEnumerator ChangeUI()
	{
		Click ();
		// countUIRight is the chosen right-hand item, 0 to 2. Its animator stays on while the
		// other two stop and are reset to zero rotation. All three colliders stay off until the
		// panel slide finishes.
		uiRight [countUIRight].GetComponent<Animator> ().enabled = true;
		for (int i = 0; i < 3; i++)
		{
			uiRight [i].GetComponent<BoxCollider2D> ().enabled = false;
			if (i != countUIRight)
			{
				uiRight [i].GetComponent<Animator> ().enabled = false;
				uiRight [i].transform.eulerAngles = new Vector3 (0, 0, 0);
			}
				
		}
	
		// On the first choice only the matching left panel slides to uiLeftPos[countUIRight], and
		// checkLeft is set. On later choices the other two panels first go to uiLeftPos[i + 3],
		// then the chosen one slides in. For example, countUIRight = 1 sends panels 0 and 2 to
		// uiLeftPos[3] and uiLeftPos[5].
		if (checkLeft == false)
		{
			sound.MoveItem ();
			iTween.MoveTo (uiLeft [countUIRight].gameObject, iTween.Hash ("position", uiLeftPos [countUIRight].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			checkLeft = true;
		}
		else if (checkLeft == true)
		{
			for (int i = 0; i < 3; i++)
			{
				if (i != countUIRight)
				{
					iTween.MoveTo (uiLeft [i].gameObject, iTween.Hash ("position", uiLeftPos [i + 3].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
				}
			}
			yield return new WaitForSeconds (0.3f);
			sound.MoveItem ();
			iTween.MoveTo (uiLeft [countUIRight].gameObject, iTween.Hash ("position", uiLeftPos [countUIRight].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
		}
		// The chosen item's collider stays off, so clicking the open item again does nothing until
		// another item is picked.
		for (int i = 0; i < 3; i++)
		{
			if (i != countUIRight)
			{
				uiRight [i].GetComponent<BoxCollider2D> ().enabled = true;
			}

		}
	}

	public void ChangeBieuTuong()
	{
		Click ();
		// Slots 4 to 7 hold the variants. All four are hidden and then the chosen one is shown:
		// countBieuTuong = 2 shows bieutuong[6].
		checkBieuTuong = true;
		for (int i = 0; i < 4; i++)
		{
			bieutuong [i+4].SetActive (false);
		}
		bieutuong [countBieuTuong + 4].SetActive (true);
		GameObject eff = (GameObject)Instantiate(effect1, bieutuong[4].transform.position,Quaternion.identity);
		Destroy (eff, 2f);

		// The exit buttons appear once each of the three option groups has been chosen at least
		// once, in any order. Every later choice activates them again.
		if (checkBieuTuong == true && checkCo == true && checkDungCu == true)
		{
			for (int i = 0; i < exit.Length; i++)
			{
				exit [i].SetActive (true);
			}
		}
	}

	public void ChangeMauCo()
	{
		Click ();
		checkCo = true;
		// mauco uses the same layout as bieutuong, with variants in slots 4 to 7 picked by
		// countMauCo.
		for (int i = 0; i < 4; i++)
		{
			mauco [i+4].SetActive (false);
		}
		mauco [countMauCo + 4].SetActive (true);
		GameObject eff = (GameObject)Instantiate(effect1, bieutuong[4].transform.position,Quaternion.identity);
		Destroy (eff, 2f);

		if (checkBieuTuong == true && checkCo == true && checkDungCu == true)
		{
			for (int i = 0; i < exit.Length; i++)
			{
				exit [i].SetActive (true);
			}
		}
	}

	public void ChangeDungCu()
	{
		Click ();
		checkDungCu = true;
		// dungcu has three variants in slots 3 to 5, picked by countDungCu + 3. The effect spawns
		// at the world origin instead of on an object.
		for (int i = 0; i < 3; i++)
		{
			dungcu [i + 3].SetActive(false);
		}
		dungcu [countDungCu + 3].SetActive (true);
		GameObject eff = (GameObject)Instantiate(effect1, new Vector3 (0,0,0),Quaternion.identity);
		Destroy (eff, 2f);

		if (checkBieuTuong == true && checkCo == true && checkDungCu == true)
		{
			for (int i = 0; i < exit.Length; i++)
			{
				exit [i].SetActive (true);
			}
		}
	}

	public IEnumerator Exit()
	{
		// Each uiRight[i] returns to the position of uiRight[i + 3], so uiRight needs six entries.
		// The open left panel goes to uiLeftPos[countUIRight + 3], its parked spot.
		sound.MoveItem ();
		for (int i = 0; i < 3; i++)
		{
			uiRight [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		iTween.MoveTo (uiLeft [countUIRight].gameObject, iTween.Hash ("position", uiLeftPos [countUIRight +3].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		for (int i = 0; i < 3; i++)
		{
			iTween.MoveTo (uiRight [i].gameObject, iTween.Hash ("position", uiRight [i + 3].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		}

		yield return new WaitForSeconds (1f);
		// After 1 s the lamp icon slides to iconDen[1]. It becomes clickable only once it arrives.
		iTween.MoveTo (iconDen [0].gameObject, iTween.Hash ("position", iconDen [1].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		iconDen [0].GetComponent<BoxCollider2D> ().enabled = true;
		iconDen [0].GetComponent<Animator> ().enabled = true;
	}

	public IEnumerator BatDenSanKhau()
	{
		Click ();
		// The icon's collider goes off at once and iconDen[3] is switched on. Half a second later
		// changeBody[0] is hidden and evan's mesh plays dung once, while BatDen starts swinging
		// the lamps.
		iconDen [0].GetComponent<BoxCollider2D> ().enabled = false;
		iconDen [3].SetActive (true);
		yield return new WaitForSeconds (0.5f);
		changeBody [0].SetActive (false);
		evan.GetComponent<MeshRenderer> ().enabled = true;
		evan.skeleton.state.SetAnimation (0, evan.dung, false);
		StartCoroutine (BatDen ());

		// After 3 s the regular body returns and the lamp icon moves away to iconDen[2] before the
		// fireworks icon comes in. The next step repeats this pattern.
		yield return new WaitForSeconds (3f);
		sound.BoyKhenLamDung ();
		changeBody [0].SetActive (true);
		evan.GetComponent<MeshRenderer> ().enabled = false;
		GameObject eff = (GameObject) Instantiate (effect1, new Vector3 (0,0,0), Quaternion.identity);
		Destroy (eff, 2f);
		yield return new WaitForSeconds (1f);
		sound.MoveItem ();
		iTween.MoveTo (iconDen [0].gameObject, iTween.Hash ("position", iconDen [2].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		sound.MoveItem ();
		iTween.MoveTo (iconPhaoHoa [0].gameObject, iTween.Hash ("position", iconPhaoHoa [1].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		iconPhaoHoa [0].GetComponent<BoxCollider2D> ().enabled = true;
		iconPhaoHoa [0].GetComponent<Animator> ().enabled = true;
	}

	public IEnumerator BanPhaoHoa()
	{
		Click ();
		iconPhaoHoa [0].GetComponent<BoxCollider2D> ().enabled = false;
		// The fireworks loop starts here and runs until checkDone. The swap between changeBody[0]
		// and evan's mesh follows the same 3 s pattern as BatDenSanKhau, this time with dung2.
		StartCoroutine (PhaoHoa ());
		changeBody [0].SetActive (false);
		evan.GetComponent<MeshRenderer> ().enabled = true;
		evan.skeleton.state.SetAnimation (0, evan.dung2, false);
		yield return new WaitForSeconds (3f);
		sound.BoyKhenLamDung ();
		changeBody [0].SetActive (true);
		GameObject eff = (GameObject) Instantiate (effect1, new Vector3 (0,0,0), Quaternion.identity);
		Destroy (eff, 2f);
		evan.GetComponent<MeshRenderer> ().enabled = false;
		yield return new WaitForSeconds (1f);
		sound.MoveItem ();
		iTween.MoveTo (iconPhaoHoa [0].gameObject, iTween.Hash ("position", iconPhaoHoa [2].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		sound.MoveItem ();
		iTween.MoveTo (iconMayAnh [0].gameObject, iTween.Hash ("position", iconMayAnh [1].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		iconMayAnh [0].GetComponent<BoxCollider2D> ().enabled = true;
		iconMayAnh [0].GetComponent<Animator> ().enabled = true;
	}

	public IEnumerator ChupAnh()
	{
		Click ();
		// TakePic runs alongside the dung3 animation. The camera icon's collider and sprite go off
		// at once, so the step cannot be started twice.
		StartCoroutine (TakePic ());
		iconMayAnh [0].GetComponent<BoxCollider2D> ().enabled = false;
		iconMayAnh [0].GetComponent<SpriteRenderer> ().enabled = false;
		changeBody [0].SetActive (false);
		evan.GetComponent<MeshRenderer> ().enabled = true;
		evan.skeleton.state.SetAnimation (0, evan.dung3, false);

		yield return new WaitForSeconds (3f);
		StartCoroutine (ExitPic ());
	}

	public IEnumerator TakePic()
	{
		// setting and next are hidden before CaptureScreen. The capture waits a float delay of 0
		// to 2 s, which always lands before ExitPic shows them again at 3 s.
		setting.SetActive(false);
		next.SetActive(false);

		yield return new WaitForSeconds (Random.Range(0, 2f));
		TakePicture.Take.CaptureScreen ();
	}
    
	public IEnumerator SavePic()
	{
		Click ();
		sound.SuccessOne ();
		background.SetActive (false);
		TakePicture.Take.save ();
		setting.SetActive(true);
		next.SetActive(true);
		// The ending runs once, whichever of SavePic and ExitPic starts first; a later Save still
		// saves the picture.
		if (checkEnd) yield break;
		checkEnd = true;

		yield return new WaitForSeconds (1f);
		// Setting checkDone stops PhaoHoa from scheduling another burst.
		checkDone = true;
		// Hiding every dungcu entry from index 3 on also covers the chosen one at countDungCu + 3.
		for (int i = 3; i < dungcu.Length; i++)
		{
			dungcu [i].SetActive (false);

		}
		dungcu [countDungCu+3].SetActive (false);
		// changeBody[0] and giamkhaoPos[0] both move for 1 s. Then manden is switched off, and a
		// second later giamkhao loops cambien.
		iTween.MoveTo (changeBody [0].gameObject, iTween.Hash ("position", evanPos [1].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (giamkhaoPos [0].gameObject, iTween.Hash ("position", giamkhaoPos [1].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		manden.SetActive (false);
		yield return new WaitForSeconds (1f);
		giamkhao.skeleton.state.SetAnimation (0, giamkhao.cambien, true);

		// This object's AudioSource is enabled during the 5 s of cambien, and afterwards giamkhao
		// goes back to looping ngoi.
		audioSource.enabled = true;
		yield return new WaitForSeconds (5f);
		giamkhao.skeleton.state.SetAnimation (0, giamkhao.ngoi, true);
		// level5 = 5 is stored before checkList.Stick(6) starts, and FinishDone follows 4 s later.
		PlayerPrefs.SetInt ("level5", 5);
		background.SetActive(true);

		StartCoroutine(checkList.Stick(6));
        yield return new WaitForSeconds(4f);
		StartCoroutine(finishLevel.FinishDone());

	}

	/// <summary>
	/// Same ending as SavePic but without saving the picture. ChupAnh calls it on its own 3 s after
	/// the photo starts, so this ending runs even if SavePic is never clicked; it does nothing once
	/// either ending has started.
	/// </summary>
	public IEnumerator ExitPic()
	{
		if (checkEnd) yield break;
		checkEnd = true;
		Click ();
		sound.SuccessOne ();
		background.SetActive (false);
		setting.SetActive(true);
		next.SetActive(true);

		yield return new WaitForSeconds (1f);
		// From here the steps match SavePic step for step, so a change to one ending should be
		// made in the other too.
		checkDone = true;
		for (int i = 3; i < dungcu.Length; i++)
		{
			dungcu [i].SetActive (false);

		}
		dungcu [countDungCu+3].SetActive (false);
		iTween.MoveTo (changeBody [0].gameObject, iTween.Hash ("position", evanPos [1].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (giamkhaoPos [0].gameObject, iTween.Hash ("position", giamkhaoPos [1].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		manden.SetActive (false);
		yield return new WaitForSeconds (1f);
		giamkhao.skeleton.state.SetAnimation (0, giamkhao.cambien, true);

		audioSource.enabled = true;
		yield return new WaitForSeconds (5f);
		giamkhao.skeleton.state.SetAnimation (0, giamkhao.ngoi, true);
		PlayerPrefs.SetInt ("level5", 5);
		background.SetActive(true);
        StartCoroutine(checkList.Stick(6));
        yield return new WaitForSeconds(4f);
		StartCoroutine(finishLevel.FinishDone());
	}
}
