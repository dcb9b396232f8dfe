/*
 * Runs one scripted level as a chain of coroutines and drag handlers. Start syncs the sound
 * buttons, finds the shared SoundManager, FinishLevel and CheckList, and runs an endless clock
 * loop alongside an intro. Each item array follows the same pattern: a Drag method swaps the
 * resting sprite for the dragged one, a MoveBack coroutine tweens it home, and a Done coroutine
 * dims it with darkColor and then brightens and enables the next item. Because each step turns on
 * the next item's collider, the items become grabbable in order: banchai, cocnuoc, khanmat, luoc,
 * nuochoa, then tui. Opening tui lays out the dodac pieces to fit onto manhDoDac slots, and after
 * five fits the level finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level1Manager : MonoBehaviour {
	/// <summary>
	/// Found in Start and used only at the end of the level, for the completion sequence.
	/// </summary>
	private FinishLevel finishLevel;
	private CheckList checkList;
	/// <summary>
	/// Public, but Start overwrites it with the SoundManager found in the scene.
	/// </summary>
	public SoundManager sound;
	public GameObject background;
	public GameObject tayhuongdan;
	public GameObject muitenhuongdan;
	public GameObject soundOff;
	public GameObject soundOn;
	public GameObject effect;
	public GameObject clickEffect;
	public GameObject effectDone;
	/// <summary>
	/// Index 0 is the character with the Animator. Index 1 is only a target position for the intro
	/// walk.
	/// </summary>
	public GameObject[] lucy;
	public GameObject[] dongho;
	/// <summary>
	/// Index 0 is the panel that moves. Indices 1 and 2 are the positions it slides to: in during
	/// the intro, and away after the perfume step.
	/// </summary>
	public GameObject[] uiRight;
	public GameObject[] popupNoi;
	/// <summary>
	/// As in the other item arrays, index 0 holds the resting sprite, collider and Animator, index
	/// 1 marks its home position and index 2 is the sprite shown while dragging. Index 3 here is
	/// the target the arrow points at.
	/// </summary>
	public GameObject[] banchai;
	public GameObject[] cocnuoc;
	public GameObject[] khanmat;
	public GameObject[] luoc;
	public GameObject[] tocroi;
	public GameObject[] nuochoa;
	public GameObject[] tui;
	public GameObject[] dodac;
	public GameObject[] manhDoDac;
	/// <summary>
	/// Rotation targets for dongho[1]. Index 0 is skipped by DongHo.
	/// </summary>
	public GameObject[] donghoPos;
	public GameObject[] nuochoaPos;
	public GameObject[] dodacPos;
	public GameObject[] huongdanGhep;
	public Color brightColor;
	public Color darkColor;
	/// <summary>
	/// Counts finished placements in XepDo. Five ends the level.
	/// </summary>
	private int countXepDo;
	/// <summary>
	/// Index of the dodac piece currently being handled. It is public and is never assigned in this
	/// class, so the caller must set it before calling DragDoDac, MoveBackDoDac or XepDo.
	/// </summary>
	public int countDoDac;
	private bool checkNoi;

	void Start () {
		// The on/off buttons mirror the static sound flag, so the shown state carries over between
		// scenes.
		if (SoundManager.checkSoundOff == false) {
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		} else if (SoundManager.checkSoundOff == true) {
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		}
		sound = FindObjectOfType (typeof(SoundManager)) as SoundManager;
		finishLevel = FindObjectOfType (typeof(FinishLevel)) as FinishLevel;
		checkList = FindObjectOfType (typeof(CheckList)) as CheckList;
		// These preference keys are written every time this level starts.
		PlayerPrefs.SetInt ("nowplay", 1);
		PlayerPrefs.SetInt ("LoadLoad", 2);
		finishLevel.countThaoTac = 10;
		// The three coroutines run side by side. DongHo never ends on its own.
		StartCoroutine (sound.ChoLau ());
		StartCoroutine (DongHo ());
		StartCoroutine (PopupNoi ());
	}

	/// <summary>
	/// Each pass rotates the clock hand to donghoPos[1], then [2] and so on, taking 5 s per step.
	/// With 4 positions a pass lasts 15 s. donghoPos needs at least two entries so that every pass
	/// yields before it restarts.
	/// </summary>
	IEnumerator DongHo(){
		int i = 1;
		while (i < donghoPos.Length) {
			iTween.RotateTo (dongho [1].gameObject, iTween.Hash ("rotation", donghoPos [i].transform.eulerAngles, "time", 5, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (5);
			i++;
		}
		// Starting a fresh copy instead of looping inside this one repeats the cycle for as long
		// as this object runs coroutines.
		StartCoroutine (DongHo ());
	}

	/// <summary>
	/// Intro timeline: 0.5 s wait, a 1 s walk-in, 5 s of talking animation, then the popup shrinks
	/// and the right panel slides in. About 7.5 s pass before the first item, banchai, gets its
	/// collider and the hand hint.
	/// </summary>
	IEnumerator PopupNoi(){
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (lucy [0].gameObject, iTween.Hash ("position", lucy [1].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		lucy [0].GetComponent<Animator> ().SetInteger ("state", 2);
		sound.LucyTalkLv1 ();
		yield return new WaitForSeconds (5);
		lucy [0].GetComponent<Animator> ().SetInteger ("state", 0);
		iTween.ScaleTo (popupNoi [0].gameObject, iTween.Hash ("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
		sound.ZoomIn ();
		yield return new WaitForSeconds (0.5f);
		iTween.MoveTo (uiRight [0].gameObject, iTween.Hash ("position", uiRight [1].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		sound.MoveItem ();
		yield return new WaitForSeconds (0.5f);
		tayhuongdan.transform.position = banchai [0].transform.position;
		tayhuongdan.SetActive (true);
		banchai [0].GetComponent<BoxCollider2D> ().enabled = true;
		banchai [0].GetComponent<Animator> ().enabled = true;
	}

	public void Click(){
		// A depth of 20 from the camera gives ScreenToWorldPoint a plane to project onto. With z =
		// 0 every click would map to the camera position.
		Vector3 mousePoint = new Vector3 (Input.mousePosition.x,Input.mousePosition.y, 20);
		Vector3 mouseWorldPos = Camera.main.ScreenToWorldPoint (mousePoint);
		GameObject eff = (GameObject)Instantiate (clickEffect, mouseWorldPos, Quaternion.identity);
		Destroy (eff, 1);
	}

	/// <summary>
	/// Only banchai also enables the collider on its drag sprite (index 2). The arrow shows the
	/// drop target, banchai[3].
	/// </summary>
	public void DragBanChai(){
		Click ();
		banchai [0].GetComponent<SpriteRenderer> ().enabled = false;
		banchai [2].GetComponent<SpriteRenderer> ().enabled = true;
		banchai [2].GetComponent<BoxCollider2D> ().enabled = true;
		tayhuongdan.SetActive (false);
		muitenhuongdan.transform.position = banchai [3].transform.position;
		muitenhuongdan.SetActive (true);
		// Turning off the Animator stops the hint animation while the item is held.
		banchai [0].GetComponent<Animator> ().enabled = false;
	}

	/// <summary>
	/// The colliders stay off during the 0.3 s return tween so the item can't be grabbed
	/// mid-flight. Only banchai[0]'s is turned back on after the wait.
	/// </summary>
	public IEnumerator MoveBackBanChai(){
		muitenhuongdan.SetActive (false);
		banchai [0].GetComponent<BoxCollider2D> ().enabled = false;
		banchai [2].GetComponent<BoxCollider2D> ().enabled = false;
		sound.MoveItem ();
		iTween.MoveTo (banchai [0].gameObject, banchai [1].transform.position, 0.3f);
		// The sprites are swapped back right away, so the resting sprite is the one seen tweening
		// home.
		banchai [0].GetComponent<SpriteRenderer> ().enabled = true;
		banchai [2].GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		tayhuongdan.SetActive (true);
		banchai [0].GetComponent<BoxCollider2D> ().enabled = true;
		banchai [0].GetComponent<Animator> ().enabled = true;
	}

	/// <summary>
	/// Completion path for banchai. Its collider is left off, so the item can't be used again, and
	/// it is dimmed.
	/// </summary>
	public IEnumerator ChaiRangDone(){
		banchai [3].SetActive (false);
		lucy [0].GetComponent<Animator> ().SetTrigger ("cuoi");
		sound.GirlKhenLamDung ();
		banchai [0].GetComponent<BoxCollider2D> ().enabled = false;
		banchai [2].GetComponent<BoxCollider2D> ().enabled = false;
		sound.MoveItem ();
		iTween.MoveTo (banchai [0].gameObject, banchai [1].transform.position, 0.3f);
		banchai [0].GetComponent<SpriteRenderer> ().enabled = true;
		banchai [2].GetComponent<SpriteRenderer> ().enabled = false;
		// The 1 s wait covers the 0.3 s return tween before the next item is lit.
		yield return new WaitForSeconds (1);
		banchai [0].GetComponent<SpriteRenderer> ().color = darkColor;
		tayhuongdan.SetActive (true);
		tayhuongdan.transform.position = cocnuoc [1].transform.position;
		cocnuoc [0].GetComponent<SpriteRenderer> ().color = brightColor;
		cocnuoc [0].GetComponent<BoxCollider2D> ().enabled = true;
		cocnuoc [0].GetComponent<Animator> ().enabled = true;
	}

	public void DragCocNuoc(){
		Click ();
		cocnuoc [0].GetComponent<SpriteRenderer> ().enabled = false;
		cocnuoc [2].GetComponent<SpriteRenderer> ().enabled = true;
		tayhuongdan.SetActive (false);
		// cocnuoc and khanmat reuse banchai[3] as their drop target.
		muitenhuongdan.transform.position = banchai [3].transform.position;
		muitenhuongdan.SetActive (true);
		cocnuoc [0].GetComponent<Animator> ().enabled = false;
	}

	public IEnumerator MoveBackCocNuoc(){
		muitenhuongdan.SetActive (false);
		cocnuoc [0].GetComponent<BoxCollider2D> ().enabled = false;
		sound.MoveItem ();
		iTween.MoveTo (cocnuoc [0].gameObject, cocnuoc [1].transform.position, 0.3f);
		cocnuoc [0].GetComponent<SpriteRenderer> ().enabled = true;
		cocnuoc [2].GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		tayhuongdan.SetActive (true);
		cocnuoc [0].GetComponent<BoxCollider2D> ().enabled = true;
		cocnuoc [0].GetComponent<Animator> ().enabled = true;
	}

	/// <summary>
	/// Drinking sequence. The glass moves to cocnuoc[3], plays its trigger with two drinking sounds
	/// 1 s apart, and returns. cocnuoc[2] and cocnuoc[4] are then hidden for good.
	/// </summary>
	public IEnumerator XucMieng(){
		cocnuoc [0].GetComponent<BoxCollider2D> ().enabled = false;
		sound.MoveItem ();
		iTween.MoveTo (cocnuoc [0].gameObject, iTween.Hash ("position", cocnuoc [3].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1);
		// Shrinks the glass to 0.9 for the drinking animation. Nothing in this class resets the
		// scale.
		cocnuoc [0].transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
		cocnuoc [0].GetComponent<Animator> ().enabled = true;
		cocnuoc [0].GetComponent<Animator> ().SetTrigger ("uongnuoc");
		yield return new WaitForSeconds (0.5f);
		sound.UongNuoc ();
		yield return new WaitForSeconds (1);
		sound.UongNuoc ();
		yield return new WaitForSeconds (0.5f);
		cocnuoc [0].GetComponent<SpriteRenderer> ().enabled = true;
		cocnuoc [2].SetActive (false);
		cocnuoc [4].SetActive (false);
		sound.MoveItem ();
		iTween.MoveTo (cocnuoc [0].gameObject, iTween.Hash ("position", cocnuoc [1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		// The glass collider is never re-enabled here, so the glass stays finished and dimmed.
		cocnuoc [0].GetComponent<Animator> ().enabled = false;
		cocnuoc [0].GetComponent<SpriteRenderer> ().color = darkColor;
		sound.XucMieng ();
		lucy [0].GetComponent<Animator> ().SetInteger ("state", 2);
		// The character holds talking state 2 for 2.8 s, across the two rinse sounds.
		yield return new WaitForSeconds (1.3f);
		sound.XucMieng ();
		yield return new WaitForSeconds (1.5f);
		lucy [0].GetComponent<Animator> ().SetInteger ("state", 0);
		// The effect spawns at the drop target and is removed after 2 s.
		GameObject eff = (GameObject)Instantiate (effect, banchai [3].transform.position, Quaternion.identity);
		Destroy (eff, 2);
		lucy [0].GetComponent<Animator> ().SetTrigger ("cuoi");
		sound.GirlKhenLamDung ();
		tayhuongdan.SetActive (true);
		tayhuongdan.transform.position = khanmat [1].transform.position;
		khanmat [0].GetComponent<SpriteRenderer> ().color = brightColor;
		khanmat [0].GetComponent<Animator> ().enabled = true;
		khanmat [0].GetComponent<BoxCollider2D> ().enabled = true;
	}

	public void DragKhanMat(){
		Click ();
		khanmat [0].GetComponent<SpriteRenderer> ().enabled = false;
		khanmat [2].GetComponent<SpriteRenderer> ().enabled = true;
		tayhuongdan.SetActive (false);
		muitenhuongdan.transform.position = banchai [3].transform.position;
		muitenhuongdan.SetActive (true);
		khanmat [0].GetComponent<Animator> ().enabled = false;
	}

	public IEnumerator MoveBackKhanMat(){
		muitenhuongdan.SetActive (false);
		khanmat [0].GetComponent<BoxCollider2D> ().enabled = false;
		sound.MoveItem ();
		iTween.MoveTo (khanmat [0].gameObject, khanmat [1].transform.position, 0.3f);
		khanmat [0].GetComponent<SpriteRenderer> ().enabled = true;
		khanmat [2].GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		tayhuongdan.SetActive (true);
		khanmat [0].GetComponent<BoxCollider2D> ().enabled = true;
		khanmat [0].GetComponent<Animator> ().enabled = true;
	}

	/// <summary>
	/// The 0.5 s return tween ends inside the 1 s wait, before the comb (luoc) is lit.
	/// </summary>
	public IEnumerator LauMatDone(){
		sound.GirlKhenLamDung ();
		lucy [0].GetComponent<Animator> ().SetTrigger ("cuoi");
		iTween.MoveTo (khanmat [0].gameObject, khanmat [1].transform.position, 0.5f);
		khanmat [0].GetComponent<SpriteRenderer> ().enabled = true;
		khanmat [2].GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (1);
		khanmat [0].GetComponent<SpriteRenderer> ().color = darkColor;
		tayhuongdan.SetActive (true);
		tayhuongdan.transform.position = luoc [1].transform.position;
		luoc [0].GetComponent<SpriteRenderer> ().color = brightColor;
		luoc [0].GetComponent<Animator> ().enabled = true;
		luoc [0].GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// Unlike the earlier items, the comb shows no arrow.
	/// </summary>
	public void DragLuoc(){
		Click ();
		luoc [0].GetComponent<SpriteRenderer> ().enabled = false;
		luoc [2].GetComponent<SpriteRenderer> ().enabled = true;
		tayhuongdan.SetActive (false);
		luoc [0].GetComponent<Animator> ().enabled = false;
	}

	public IEnumerator MoveBackLuoc(){
		luoc [0].GetComponent<BoxCollider2D> ().enabled = false;
		sound.MoveItem ();
		iTween.MoveTo (luoc [0].gameObject, luoc [1].transform.position, 0.3f);
		luoc [0].GetComponent<SpriteRenderer> ().enabled = true;
		luoc [2].GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		tayhuongdan.SetActive (true);
		luoc [0].GetComponent<BoxCollider2D> ().enabled = true;
		luoc [0].GetComponent<Animator> ().enabled = true;
	}

	public IEnumerator ChaiTocDone(){
		sound.GirlKhenLamDung ();
		lucy [0].GetComponent<Animator> ().SetTrigger ("cuoi");
		// Hides every tocroi object at once, whatever the array's length.
		for (int i = 0; i < tocroi.Length; i++) {
			tocroi [i].SetActive (false);
		}
		iTween.MoveTo (luoc [0].gameObject, luoc [1].transform.position, 0.5f);
		luoc [0].GetComponent<SpriteRenderer> ().enabled = true;
		luoc [2].GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (1);
		luoc [0].GetComponent<SpriteRenderer> ().color = darkColor;
		tayhuongdan.SetActive (true);
		tayhuongdan.transform.position = nuochoa [1].transform.position;
		nuochoa [0].GetComponent<SpriteRenderer> ().color = brightColor;
		nuochoa [0].GetComponent<Animator> ().enabled = true;
		nuochoa [0].GetComponent<BoxCollider2D> ().enabled = true;
	}

	public void DragNuocHoa(){
		Click ();
		nuochoa [0].GetComponent<SpriteRenderer> ().enabled = false;
		nuochoa [2].GetComponent<SpriteRenderer> ().enabled = true;
		tayhuongdan.SetActive (false);
		nuochoa [0].GetComponent<Animator> ().enabled = false;
	}

	public IEnumerator MoveBackNuocHoa(){
		nuochoa [0].GetComponent<BoxCollider2D> ().enabled = false;
		sound.MoveItem ();
		iTween.MoveTo (nuochoa [0].gameObject, nuochoa [1].transform.position, 0.3f);
		nuochoa [0].GetComponent<SpriteRenderer> ().enabled = true;
		nuochoa [2].GetComponent<SpriteRenderer> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		tayhuongdan.SetActive (true);
		nuochoa [0].GetComponent<BoxCollider2D> ().enabled = true;
		nuochoa [0].GetComponent<Animator> ().enabled = true;
	}

	/// <summary>
	/// Visits each nuochoaPos in turn: a 0.5 s move, then 1 s with the Animator on. With 3
	/// positions this takes 4.5 s. The Animator is turned off after each stop so the effect plays
	/// only at the stops.
	/// </summary>
	public IEnumerator XitNuocHoaDone(){
		nuochoa [0].GetComponent<BoxCollider2D> ().enabled = false;
		for (int i = 0; i < nuochoaPos.Length; i++) {
			iTween.MoveTo (nuochoa [0].gameObject, iTween.Hash ("position", nuochoaPos [i].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.5f);
			nuochoa [0].GetComponent<Animator> ().enabled = true;
			nuochoa [0].GetComponent<Animator> ().SetBool ("nuochoa", true);
			yield return new WaitForSeconds (1);
			nuochoa [0].GetComponent<Animator> ().enabled = false;
		}
		nuochoa [0].GetComponent<Animator> ().SetBool ("nuochoa", false);
		sound.GirlKhenLamDung ();
		lucy [0].GetComponent<Animator> ().SetTrigger ("cuoi");
		// The return tween runs in world space, and the effect spawns at the world origin.
		iTween.MoveTo (nuochoa [0].gameObject, nuochoa [1].transform.position, 0.3f);
		nuochoa [0].GetComponent<SpriteRenderer> ().enabled = true;
		nuochoa [2].GetComponent<SpriteRenderer> ().enabled = false;
		GameObject eff = (GameObject)Instantiate (effect, Vector3.zero, Quaternion.identity);
		Destroy (eff, 2);
		yield return new WaitForSeconds (1);
		// Sends the right panel to uiRight[2], which frees the view for the bag step.
		iTween.MoveTo (uiRight[0].gameObject, uiRight[2].transform.position, 0.3f);
		tayhuongdan.SetActive (true);
		// Clears the hand's rotation before it is placed over tui[0].
		tayhuongdan.transform.eulerAngles = Vector3.zero;
		tayhuongdan.transform.position = tui [0].transform.position;
		tui [0].GetComponent<BoxCollider2D> ().enabled = true;
		tui [0].GetComponent<Animator> ().enabled = true;
	}

	/// <summary>
	/// This is a coroutine, so the caller must start it with StartCoroutine. The bag pops 1.1, then
	/// 0.9, then 1 over 1 s before the pieces appear.
	/// </summary>
	public IEnumerator DragTui(){
		tayhuongdan.SetActive (false);
		sound.Click ();
		background.SetActive (true);
		tui [0].GetComponent<BoxCollider2D> ().enabled = false;
		tui [0].GetComponent<SpriteRenderer> ().enabled = false;
		iTween.ScaleTo (tui [1].gameObject, iTween.Hash ("scale", new Vector3 (1.1f, 1.1f, 1.1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		sound.ZoomOut ();
		iTween.ScaleTo (tui [1].gameObject, iTween.Hash ("scale", new Vector3 (0.9f, 0.9f, 0.9f), "time", 0.2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (tui [1].gameObject, iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		// Pieces appear 0.2 s apart at their dodacPos slots. dodacPos must be at least as long as
		// dodac.
		for (int i = 0; i < dodac.Length; i++) {
			dodac [i].transform.position = dodacPos [i].transform.position;
			yield return new WaitForSeconds (0.2f);
			dodac [i].SetActive (true);
		}
		GameObject eff = (GameObject)Instantiate (effect, Vector3.zero, Quaternion.identity);
		Destroy (eff, 2);
		// All colliders are enabled only after every piece is shown, so none can be grabbed while
		// they are still appearing.
		for (int i = 0; i < dodac.Length; i++) {
			dodac [i].GetComponent<BoxCollider2D> ().enabled = true;
			dodac [i].GetComponent<Animator> ().enabled = true;
		}
	}

	public void DragDoDac(){
		// Adds 5 to the sorting order so the held piece draws above the others. MoveBackDoDac and
		// XepDo subtract the same 5.
		dodac [countDoDac].GetComponent<SpriteRenderer> ().sortingOrder += 5;
		huongdanGhep [countDoDac].SetActive (true);
		manhDoDac [countDoDac].GetComponent<BoxCollider2D> ().enabled = true;
		// Every other piece loses its hint animation and collider, so only the piece at countDoDac
		// can be dragged.
		for (int i = 0; i < dodac.Length; i++) {
			if (i != countDoDac) {
				dodac [i].transform.localScale = new Vector3 (1, 1, 1);
				dodac [i].GetComponent<Animator> ().enabled = false;
				dodac [i].GetComponent<BoxCollider2D> ().enabled = false;
			}
		}
	}

	public IEnumerator MoveBackDoDac(){
		sound.MoveItem ();
		dodac [countDoDac].GetComponent<BoxCollider2D> ().enabled = false;
		huongdanGhep [countDoDac].SetActive (false);
		manhDoDac [countDoDac].GetComponent<BoxCollider2D> ().enabled = false;
		// Returns the held piece to its dodacPos home over 0.3 s.
		iTween.MoveTo (dodac [countDoDac].gameObject, dodacPos [countDoDac].transform.position, 0.3f);
		yield return new WaitForSeconds (0.3f);
		dodac [countDoDac].GetComponent<SpriteRenderer> ().sortingOrder -= 5;
		// Pieces whose y is within 0.2 of their home are treated as still in the tray and
		// re-enabled. For example, a home y of 1.0 and a current y of 1.1 differ by 0.1, so that
		// piece comes back. Pieces already fitted sit at their slot and stay off.
		for (int i = 0; i < dodac.Length; i++) {
			if (Mathf.Abs (dodac [i].transform.position.y - dodacPos [i].transform.position.y) < 0.2f) {
				dodac [i].transform.localScale = new Vector3 (1, 1, 1);
				dodac [i].GetComponent<Animator> ().enabled = true;
				dodac [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// Snaps the piece onto its manhDoDac slot, copying the slot's position, rotation and scale
	/// over 0.3 s. The slot object is hidden first.
	/// </summary>
	public IEnumerator XepDo(){
		manhDoDac [countDoDac].SetActive (false);
		dodac [countDoDac].GetComponent<BoxCollider2D> ().enabled = false;
		dodac [countDoDac].GetComponent<Animator> ().enabled = false;
		iTween.MoveTo (dodac [countDoDac].gameObject, iTween.Hash ("position", manhDoDac [countDoDac].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (dodac [countDoDac].gameObject, iTween.Hash ("rotation", manhDoDac [countDoDac].transform.eulerAngles, "time", 0.3f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (dodac [countDoDac].gameObject, iTween.Hash ("scale", manhDoDac [countDoDac].transform.localScale, "time", 0.3f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.3f);
		// countXepDo is raised only after this check, so the single-success sound plays on every
		// placement, the fifth included.
		if (countXepDo < 5) {
			sound.SuccessOne ();
		} 
		dodac [countDoDac].GetComponent<SpriteRenderer> ().sortingOrder -= 5;
		// The piece just placed now sits at its slot, so it is skipped by the same 0.2 y check.
		for (int i = 0; i < dodac.Length; i++) {
			if (Mathf.Abs (dodac [i].transform.position.y - dodacPos [i].transform.position.y) < 0.2f) {
				dodac [i].transform.localScale = new Vector3 (1, 1, 1);
				dodac [i].GetComponent<Animator> ().enabled = true;
				dodac [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
		countXepDo++;
		// Five is a fixed count, independent of dodac.Length. The counter only goes up, so this
		// block runs once.
		if (countXepDo == 5) {
			GameObject eff = (GameObject)Instantiate (effect, Vector3.zero, Quaternion.identity);
			Destroy (eff, 2);
			sound.GirlKhenLamDung ();
			yield return new WaitForSeconds (1);
			sound.ZoomIn ();
			iTween.ScaleTo (tui [1].gameObject, iTween.Hash ("scale", Vector3.zero, "time", 0.3f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (tui [1].gameObject, iTween.Hash ("position", tui [0].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.3f);
			tui [0].GetComponent<SpriteRenderer> ().enabled = true;
			// This preference key is written once the fifth piece is placed.
			PlayerPrefs.SetInt ("level2", 2);
			effectDone.SetActive (true);
			yield return new WaitForSeconds (1);
			background.SetActive (true);
			// The final steps wait 1 s, 0.3 s, 1 s and 4 s, so FinishDone starts about 6.3 s after
			// the fifth placement.
			StartCoroutine (checkList.Stick (6));
			yield return new WaitForSeconds (4);
			StartCoroutine (finishLevel.FinishDone ());
		}
	}
}
