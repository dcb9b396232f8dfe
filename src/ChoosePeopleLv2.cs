/*
 * Runs one level's choose-and-examine flow for three people, numbered 0, 1 and 2, whose step flags
 * live on EvanLv2, LucyLv2 and SophieLv2. A click runs ChoosePeople, which stores the index in
 * Level2Manager.countPeople, brings that person into place and shows a hint. The Drag, MoveBack
 * and Do methods all read that shared index. Each examination has three parts: a Drag method that
 * raises the item's sorting order and locks the choose colliders, a MoveBack coroutine that undoes
 * a cancelled drag, and a Do coroutine that plays the step and sets the flag. After each step,
 * CheckYTuong re-reads the flags and HienYTuong unlocks the next icon, and DoLucTay ends by
 * starting level2Manager.FinishLevel.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// OnMouseDown needs a BoxCollider2D on this object. Every entry in level2Manager.choose needs a
/// BoxCollider2D, an Animator and a ChoosePeopleLv2, because ChoosePeople reaches all three through
/// GetComponent.
/// </summary>
public class ChoosePeopleLv2 : MonoBehaviour {
	/// <summary>
	/// The person this instance picks: 0 selects evanLv2, 1 lucyLv2 and 2 sophieLv2 in CheckYTuong,
	/// and the same number indexes people and choose. OnMouseDown copies it into
	/// level2Manager.countPeople, which every other method reads instead of this field.
	/// </summary>
	public int countPeople;
	private Level2Manager level2Manager;
	private EvanLv2 evanLv2;
	private LucyLv2 lucyLv2;
	private SophieLv2 sophieLv2;
	private SoundManager sound;
	public GameObject box;
	/// <summary>
	/// Indexed by person number. The later-pick branch of ChoosePeople walks it up to
	/// level2Manager.choose.Length, so it needs at least as many entries as choose.
	/// </summary>
	public GameObject[] people;
	/// <summary>
	/// Slot 0 is the hint bubble that gets scaled and animated. Slots 1 to 5 hold the hint
	/// contents, one per step, and HienYTuong shows at most one of them after CheckYTuong hides
	/// them all.
	/// </summary>
	public GameObject[] ytuong;
	/// <summary>
	/// Slots 0 to 4 pair with ytuong slots 1 to 5. HienYTuong enables the collider and animator of
	/// the slot for the next step only, and ChoosePeople disables the colliders of all of them.
	/// </summary>
	public GameObject[] icon;
	/// <summary>
	/// Slot 0 is the item that is dragged and tweened, and slot 1 gives its rest position and
	/// rotation. Slot 2 is scaled through the daydoPos values during DoBody.
	/// </summary>
	public GameObject[] thuocdo;
	/// <summary>
	/// Slot 0 is shown with every result. Person 0 uses slots 1, 2, 3 and 7, persons 1 and 2 share
	/// slots 4, 5, 6 and 8, and DoHuyetAp shows slot 9 for anyone.
	/// </summary>
	public GameObject[] thongbao;
	/// <summary>
	/// Slot 0 is dragged, slot 1 gives its rest position and scale, and slot 2 gives the position
	/// and scale it takes while DoCanNang measures.
	/// </summary>
	public GameObject[] cando;
	/// <summary>
	/// Slot 0 is dragged and slot 1 is its rest spot. DoHuyetAp tweens slot 2 to slot 3's position,
	/// triggers its animation, then sends it to slot 4.
	/// </summary>
	public GameObject[] huyetap;
	/// <summary>
	/// Slot 0 is dragged and slot 1 is its rest spot. DoNhipTim sends slot 2 to slot 3 and then
	/// slot 4, and in step with it sends slot 5 to slot 6 and then slot 7.
	/// </summary>
	public GameObject[] nhiptim;
	/// <summary>
	/// Slot 0 is dragged and slot 1 is its rest spot. Slot 2 is scaled in and animated, slot 3 is
	/// the result shown for person 0 and slot 4 the result for everyone else.
	/// </summary>
	public GameObject[] luctay;
	/// <summary>
	/// Person 0 goes to slot 0, person 1 to slot 2 and person 2 to slot 3. On a later pick,
	/// everyone not chosen is sent to slot 1.
	/// </summary>
	public GameObject[] posMove;
	/// <summary>
	/// One pose per step for this person: slot 0 in DoBody, 1 in DoCanNang, 2 in DoHuyetAp and 3 in
	/// DoNhipTim. posMoveLucy and posMoveSophie use the same layout, so each needs at least four
	/// entries.
	/// </summary>
	public GameObject[] posMoveEvan;
	public GameObject[] posMoveLucy;
	public GameObject[] posMoveSophie;
	/// <summary>
	/// Six targets that DoBody uses in pairs, approach then measure: 0 and 1, 2 and 3, 4 and 5.
	/// daydoPos gives thuocdo[2]'s scale at the same six indices.
	/// </summary>
	public GameObject[] thuocdoPos;
	public GameObject[] daydoPos;
	int count;
	/// <summary>
	/// These flags are copies of the selected person's flags, filled by CheckYTuong and read only
	/// by HienYTuong. They hold whatever was last copied, so a flag set on a person component
	/// counts only after another CheckYTuong call.
	/// </summary>
	bool checkThuoc;
	bool checkCan;

	bool checkHuyetAp;
	bool checkNhipTim;
	bool checkLucTay;

	// Use this for initialization
	void Start () {
		// FindObjectOfType returns one instance, or null if none is in the scene. No method below
		// checks these references for null, so all five must exist when Start runs.
		level2Manager = FindObjectOfType<Level2Manager> ();
		evanLv2 = FindObjectOfType<EvanLv2> ();
		lucyLv2 = FindObjectOfType<LucyLv2> ();
		sophieLv2 = FindObjectOfType<SophieLv2> ();
		sound = FindObjectOfType<SoundManager> ();
	}

	/// <summary>
	/// The index is written to the manager before ChoosePeople starts, because that coroutine and
	/// CheckYTuong read level2Manager.countPeople rather than this field. Turning off this object's
	/// collider first stops a second click from starting another ChoosePeople over the one already
	/// running.
	/// </summary>
	void OnMouseDown () {
		level2Manager.countPeople = countPeople;
		GetComponent<BoxCollider2D> ().enabled = false;
		level2Manager.Click ();
		StartCoroutine (ChoosePeople ());
	}

	/// <summary>
	/// The hint is reset first: slot 0 is scaled to zero with its animator stopped, and slots 1
	/// onward are deactivated. Then the five flags of person count are copied into the fields; any
	/// count other than 0, 1 or 2 leaves the fields unchanged. This must run before HienYTuong,
	/// which sees only these copies.
	/// </summary>
	public void CheckYTuong (int count) {
		ytuong [0].transform.localScale = Vector3.zero;
		ytuong [0].GetComponent<Animator> ().enabled = false;
		for(int i=1; i<ytuong.Length; i++){
			ytuong [i].SetActive (false);
		}

		if (count == 0) {
			checkThuoc = evanLv2.checkThuoc;
			checkCan = evanLv2.checkCan;
			checkHuyetAp = evanLv2.checkHuyetAp;
			checkNhipTim = evanLv2.checkNhipTim;
			checkLucTay = evanLv2.checkLucTay;
		} else if (count == 1) {
			checkThuoc = lucyLv2.checkThuoc;
			checkCan = lucyLv2.checkCan;
			checkHuyetAp = lucyLv2.checkHuyetAp;
			checkNhipTim = lucyLv2.checkNhipTim;
			checkLucTay = lucyLv2.checkLucTay;
		} else if (count == 2) {
			checkThuoc = sophieLv2.checkThuoc;
			checkCan = sophieLv2.checkCan;
			checkHuyetAp = sophieLv2.checkHuyetAp;
			checkNhipTim = sophieLv2.checkNhipTim;
			checkLucTay = sophieLv2.checkLucTay;
		}
	}

	/// <summary>
	/// HienYTuong walks a fixed chain and acts on the first unfinished step, showing its ytuong
	/// slot, growing the bubble to scale 3 over 0.5 s and unlocking the matching icon. Example:
	/// with checkThuoc and checkCan true and checkHuyetAp false, the first two tests fail and the
	/// third branch shows ytuong[3] and enables icon[2].
	/// </summary>
	public IEnumerator HienYTuong () {
		if (checkThuoc == false) {
			ytuong [1].SetActive (true);
			iTween.ScaleTo (ytuong [0].gameObject, iTween.Hash ("scale", new Vector3 (3.0f, 3.0f, 3.0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
			icon [0].GetComponent<BoxCollider2D> ().enabled = true;
			icon [0].GetComponent<Animator> ().enabled = true;
		} else if (checkThuoc == true && checkCan == false) {
			ytuong [2].SetActive (true);
			iTween.ScaleTo (ytuong [0].gameObject, iTween.Hash ("scale", new Vector3 (3.0f, 3.0f, 3.0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
			icon [1].GetComponent<BoxCollider2D> ().enabled = true;
			icon [1].GetComponent<Animator> ().enabled = true;
		} else if (checkCan == true && checkHuyetAp == false) {
			ytuong [3].SetActive (true);
			iTween.ScaleTo (ytuong [0].gameObject, iTween.Hash ("scale", new Vector3 (3.0f, 3.0f, 3.0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
			icon [2].GetComponent<BoxCollider2D> ().enabled = true;
			icon [2].GetComponent<Animator> ().enabled = true;
		} else if (checkHuyetAp == true && checkNhipTim == false) {
			ytuong [4].SetActive (true);
			iTween.ScaleTo (ytuong [0].gameObject, iTween.Hash ("scale", new Vector3 (3.0f, 3.0f, 3.0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
			icon [3].GetComponent<BoxCollider2D> ().enabled = true;
			icon [3].GetComponent<Animator> ().enabled = true;
		} else if (checkHuyetAp == true && checkLucTay == false) {
			ytuong [5].SetActive (true);
			iTween.ScaleTo (ytuong [0].gameObject, iTween.Hash ("scale", new Vector3 (3.0f, 3.0f, 3.0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
			icon [4].GetComponent<BoxCollider2D> ().enabled = true;
			icon [4].GetComponent<Animator> ().enabled = true;
		}
		// The bubble's animator is switched on only after the 0.5 s scale tween has had time to
		// finish.
		yield return new WaitForSeconds (0.5f);
		ytuong [0].GetComponent<Animator> ().enabled = true;
	}

	/// <summary>
	/// Input is locked first: all icon and choose colliders go off, the choose animators stop and
	/// their scales reset to 1. On the first pick the doctor is also brought in; on later picks the
	/// other people are first cleared to posMove[1]. Either way the chosen person is tweened to its
	/// posMove slot, the hint is shown and the other choose colliders come back. The first pick
	/// takes 0.5 + 1 = 1.5 s and later picks take 0.5 + 0.5 = 1 s.
	/// </summary>
	public IEnumerator ChoosePeople () {
		CheckYTuong (level2Manager.countPeople);
		for (int i = 0; i < icon.Length; i++) {
			icon [i].GetComponent<BoxCollider2D> ().enabled = false;
		}

		for (int i = 0; i < level2Manager.choose.Length; i++) {
			level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = false;
			level2Manager.choose [i].GetComponent<Animator> ().enabled = false;
			level2Manager.choose [i].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		}

		// checkFirst is set true at once, so only the first pick ever takes this branch.
		if (level2Manager.checkFirst == false) {
			level2Manager.checkFirst = true;
			sound.MoveItem ();
			// bacsy[0] is snapped to bacsy[1] and then tweened over 1 s to bacsy[2]'s position and
			// scale, so the doctor's entry always starts from the same place.
			level2Manager.bacsy [0].transform.position = level2Manager.bacsy [1].transform.position;
			level2Manager.popupNoi [0].SetActive (false);
			iTween.MoveTo (level2Manager.bacsy [0].gameObject, iTween.Hash ("position", level2Manager.bacsy[2].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (level2Manager.bacsy [0].gameObject, iTween.Hash ("scale", level2Manager.bacsy[2].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.5f);
			// Person 0 goes to posMove[0], 1 to posMove[2] and 2 to posMove[3]. posMove[1] is kept
			// for the people not chosen.
			if (level2Manager.countPeople == 0) {
				iTween.MoveTo (people [countPeople].gameObject, iTween.Hash ("position", posMove [0].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (people [countPeople].gameObject, iTween.Hash ("scale", posMove [0].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
			} else if (level2Manager.countPeople == 1) {
				iTween.MoveTo (people [countPeople].gameObject, iTween.Hash ("position", posMove [2].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (people [countPeople].gameObject, iTween.Hash ("scale", posMove [2].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
			} else if (level2Manager.countPeople == 2) {
				iTween.MoveTo (people [countPeople].gameObject, iTween.Hash ("position", posMove [3].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (people [countPeople].gameObject, iTween.Hash ("scale", posMove [3].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
			}
			// This 1 s wait matches the 1 s move tween, so the colliders below return once the
			// person has arrived.
			yield return new WaitForSeconds (1f);

			for (int i = 0; i < level2Manager.choose.Length; i++) {
				if (i != countPeople) {
					level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = true;
				}
			}
			level2Manager.uiRight.SetActive (true);
			sound.SuccessOne ();
		} else if (level2Manager.checkFirst == true) {
			sound.MoveItem ();
			// The loop bound is choose.Length but it indexes people. Only position is tweened
			// here, so the cleared people keep their current scale.
			for (int i = 0; i < level2Manager.choose.Length; i++) {
				if (i != countPeople) {
					iTween.MoveTo (people [i].gameObject, iTween.Hash ("position", posMove [1].gameObject.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
				}
			}
			yield return new WaitForSeconds (0.5f);

			sound.MoveItem ();
			if (level2Manager.countPeople == 0) {
				iTween.MoveTo (people [countPeople].gameObject, iTween.Hash ("position", posMove [0].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (people [countPeople].gameObject, iTween.Hash ("scale", posMove [0].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
			} else if (level2Manager.countPeople == 1) {
				iTween.MoveTo (people [countPeople].gameObject, iTween.Hash ("position", posMove [2].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (people [countPeople].gameObject, iTween.Hash ("scale", posMove [2].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
			} else if (level2Manager.countPeople == 2) {
				iTween.MoveTo (people [countPeople].gameObject, iTween.Hash ("position", posMove [3].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
				iTween.ScaleTo (people [countPeople].gameObject, iTween.Hash ("scale", posMove [3].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
			}
			// This wait is 0.5 s while the move tween above lasts 1 s, so the hint and colliders
			// return while the person is still halfway through the move.
			yield return new WaitForSeconds (0.5f);
		}

		// HienYTuong runs as its own coroutine, so its 0.5 s wait does not delay the collider loop
		// below.
		StartCoroutine (HienYTuong ());

		// This enables the ChoosePeopleLv2 component on the chosen person's choose entry. Its
		// collider stays off, because the loop below skips countPeople.
		level2Manager.choose [countPeople].GetComponent<ChoosePeopleLv2> ().enabled = true;
		for (int i = 0; i < level2Manager.choose.Length; i++) {
			if (i != countPeople) {
				level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// A drag starts here: muitenhuongdan is shown at box, and every choose collider goes off so
	/// the person cannot change mid-drag. The item's animator is stopped with its scale set back to
	/// 1, so the held item keeps a fixed size.
	/// </summary>
	public void DragThuocDo () {
		level2Manager.muitenhuongdan.SetActive (true);
		level2Manager.muitenhuongdan.transform.position = box.transform.position;
		level2Manager.Click ();
		for (int i = 0; i < level2Manager.choose.Length; i++) {
			level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		SpriteRenderer sr = thuocdo [0].GetComponent<SpriteRenderer> ();
		// This lifts the tool 5 in sorting order so it draws above the patients while dragged. Each
		// path that ends the drag subtracts the same 5, so the additions and subtractions must
		// stay paired, or the order drifts on every drag.
		sr.sortingOrder = sr.sortingOrder + 5;
		thuocdo [0].GetComponent<Animator> ().enabled = false;
		thuocdo [0].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
	}

	/// <summary>
	/// A cancelled drag returns here. The item is tweened back to thuocdo[1] over 0.3 s with its
	/// collider off, so it cannot be grabbed while it returns. Then its animator, its sorting order
	/// (minus the 5 added by the drag) and its collider are restored, and every person except
	/// level2Manager.countPeople becomes clickable again.
	/// </summary>
	public IEnumerator MoveBackThuocDo () {
		level2Manager.muitenhuongdan.SetActive (false);
		sound.MoveItem ();
		thuocdo [0].GetComponent<BoxCollider2D> ().enabled = false;
		iTween.MoveTo (thuocdo [0].gameObject, thuocdo [1].transform.position, 0.3f);
		yield return new WaitForSeconds (0.3f);
		thuocdo [0].GetComponent<Animator> ().enabled = true;
		SpriteRenderer sr = thuocdo [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder - 5;
		thuocdo [0].GetComponent<BoxCollider2D> ().enabled = true;
		for (int i = 0; i < level2Manager.choose.Length; i++) {
			if (i != level2Manager.countPeople) {
				level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// DoBody runs three measurement passes, each an approach, a measure with the ThuocDo sound and
	/// a result. Pass n uses thuocdoPos and daydoPos at 2n and 2n+1, so the middle pass uses 2 and
	/// 3. The waits add up to 1+2+1 three times plus 0.5+0.5, which is 13 s before the next hint
	/// and the colliders return.
	/// </summary>
	public IEnumerator DoBody () {
		// The hint bubble is hidden while the step plays. HienYTuong grows it again at the end.
		ytuong [0].GetComponent<Animator> ().enabled = false;
		ytuong [0].transform.localScale = Vector3.zero;
		thuocdo [0].GetComponent<BoxCollider2D> ().enabled = false;

		for (int i = 0; i < thongbao.Length; i++) {
			thongbao [i].SetActive (false);
		}

		// Slot 0 of the person's own pose array belongs to this step. A countPeople outside 0 to 2
		// moves nobody here, but the item tweens still run.
		if (level2Manager.countPeople == 0) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveEvan[0].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveEvan[0].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		} else if (level2Manager.countPeople == 1) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveLucy[0].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveLucy[0].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		} else if (level2Manager.countPeople == 2) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveSophie[0].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveSophie[0].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		}

		thuocdo [0].GetComponent<BoxCollider2D> ().enabled = false;
		sound.ZoomIn ();
		iTween.MoveTo (thuocdo [0].gameObject, iTween.Hash ("position", thuocdoPos [0].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (thuocdo [0].gameObject, iTween.Hash ("rotation", thuocdoPos [0].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (thuocdo [2].gameObject, iTween.Hash ("scale", daydoPos [0].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);

		sound.ThuocDo ();
		iTween.MoveTo (thuocdo [0].gameObject, iTween.Hash ("position", thuocdoPos [1].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (thuocdo [0].gameObject, iTween.Hash ("rotation", thuocdoPos [1].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (thuocdo [2].gameObject, iTween.Hash ("scale", daydoPos [1].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (2f);

		// In the first pass, person 0 gets thongbao[1] and persons 1 and 2 share thongbao[4]. The
		// next two passes swap these for 2 or 5 and then 3 or 6, so only one per-pass message
		// shows at a time.
		thongbao [0].SetActive (true);
		sound.SuccessOne ();
		if (level2Manager.countPeople == 0) {
			thongbao [1].SetActive (true);
			evanLv2.checkThuoc = true;
		} else if (level2Manager.countPeople == 1) {
			thongbao [4].SetActive (true);
			lucyLv2.checkThuoc = true;
		} else if (level2Manager.countPeople == 2) {
			thongbao [4].SetActive (true);
			sophieLv2.checkThuoc = true;
		}

		// thuocdo[2] shrinks to zero between passes, and the next approach scales it up again from
		// daydoPos.
		iTween.ScaleTo (thuocdo [2].gameObject, iTween.Hash ("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (1f);
		iTween.MoveTo (thuocdo [0].gameObject, iTween.Hash ("position", thuocdoPos [2].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (thuocdo [0].gameObject, iTween.Hash ("rotation", thuocdoPos [2].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (thuocdo [2].gameObject, iTween.Hash ("scale", daydoPos [2].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);

		sound.ThuocDo ();
		iTween.MoveTo (thuocdo [0].gameObject, iTween.Hash ("position", thuocdoPos [3].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (thuocdo [0].gameObject, iTween.Hash ("rotation", thuocdoPos [3].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (thuocdo [2].gameObject, iTween.Hash ("scale", daydoPos [3].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (2f);

		thongbao [0].SetActive (true);
		sound.SuccessOne ();
		if (level2Manager.countPeople == 0) {
			thongbao [1].SetActive (false);
			thongbao [2].SetActive (true);
			evanLv2.checkThuoc = true;
		} else if (level2Manager.countPeople == 1) {
			thongbao [4].SetActive (false);
			thongbao [5].SetActive (true);
			lucyLv2.checkThuoc = true;
		} else if (level2Manager.countPeople == 2) {
			thongbao [4].SetActive (false);
			thongbao [5].SetActive (true);
			sophieLv2.checkThuoc = true;
		}

		iTween.ScaleTo (thuocdo [2].gameObject, iTween.Hash ("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (1f);
		iTween.MoveTo (thuocdo [0].gameObject, iTween.Hash ("position", thuocdoPos [4].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (thuocdo [0].gameObject, iTween.Hash ("rotation", thuocdoPos [4].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (thuocdo [2].gameObject, iTween.Hash ("scale", daydoPos [4].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);

		sound.ThuocDo ();
		iTween.MoveTo (thuocdo [0].gameObject, iTween.Hash ("position", thuocdoPos [5].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (thuocdo [0].gameObject, iTween.Hash ("rotation", thuocdoPos [5].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (thuocdo [2].gameObject, iTween.Hash ("scale", daydoPos [5].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (2f);

		thongbao [0].SetActive (true);
		sound.SuccessOne ();
		if (level2Manager.countPeople == 0) {
			thongbao [2].SetActive (false);
			thongbao [3].SetActive (true);
			evanLv2.checkThuoc = true;
		} else if (level2Manager.countPeople == 1) {
			thongbao [5].SetActive (false);
			thongbao [6].SetActive (true);
			lucyLv2.checkThuoc = true;
		} else if (level2Manager.countPeople == 2) {
			thongbao [5].SetActive (false);
			thongbao [6].SetActive (true);
			sophieLv2.checkThuoc = true;
		}

		iTween.ScaleTo (thuocdo [2].gameObject, iTween.Hash ("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));

		yield return new WaitForSeconds (1f);
		thongbao [0].SetActive (false);

		// CheckYTuong runs after checkThuoc has been set, so the HienYTuong call at the end points
		// at the next step instead of this one.
		CheckYTuong (level2Manager.countPeople);
		sound.MoveItem ();
		iTween.MoveTo (thuocdo [0].gameObject, iTween.Hash ("position", thuocdo[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo (thuocdo [0].gameObject, iTween.Hash ("rotation", thuocdo[1].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		// The effect copy is spawned at box and destroyed 2 s later by the engine; nothing here
		// keeps the reference.
		GameObject eff = (GameObject)Instantiate (level2Manager.effect, box.transform.position, Quaternion.identity);
		Destroy (eff, 2.0f);
		// The cuoi trigger fires on the person's animator. Person 0 then gets BoyKhenLamDung, and
		// any other index gets GirlKhenLamDung.
		people [level2Manager.countPeople].GetComponent<Animator> ().SetTrigger ("cuoi");

		if (level2Manager.countPeople == 0) {
			sound.BoyKhenLamDung ();
		} else if (level2Manager.countPeople != 0) {
			sound.GirlKhenLamDung ();
		}

		yield return new WaitForSeconds (0.5f);
		// This undoes the +5 from DragThuocDo, since a finished step does not pass through
		// MoveBackThuocDo.
		SpriteRenderer sr = thuocdo [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder - 5;

		// Every icon gets scale 1 back before HienYTuong unlocks the next one.
		for (int i = 0; i < icon.Length; i++) {
			icon [i].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		}
		StartCoroutine (HienYTuong ());

		for (int i = 0; i < level2Manager.choose.Length; i++) {
			if (i != level2Manager.countPeople) {
				level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// Same steps as DragThuocDo, applied to cando[0].
	/// </summary>
	public void DragCan () {
		level2Manager.muitenhuongdan.SetActive (true);
		level2Manager.muitenhuongdan.transform.position = box.transform.position;
		level2Manager.Click ();
		for (int i = 0; i < level2Manager.choose.Length; i++) {
			level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		SpriteRenderer sr = cando [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder + 5;
		cando [0].GetComponent<Animator> ().enabled = false;
		cando [0].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
	}

	/// <summary>
	/// Same return as MoveBackThuocDo, for cando[0]: a 0.3 s tween to cando[1] with the collider
	/// off, then the 5 added by DragCan is subtracted.
	/// </summary>
	public IEnumerator MoveBackCanDo () {
		level2Manager.muitenhuongdan.SetActive (false);
		sound.MoveItem ();
		cando [0].GetComponent<BoxCollider2D> ().enabled = false;
		iTween.MoveTo (cando [0].gameObject, cando [1].transform.position, 0.3f);
		yield return new WaitForSeconds (0.3f);
		cando [0].GetComponent<Animator> ().enabled = true;
		SpriteRenderer sr = cando [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder - 5;
		cando [0].GetComponent<BoxCollider2D> ().enabled = true;
		for (int i = 0; i < level2Manager.choose.Length; i++) {
			if (i != level2Manager.countPeople) {
				level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// DoCanNang uses pose slot 1 over 0.5 s, moves and scales cando[0] onto cando[2] over 1 s,
	/// plays Can, then sets checkCan and returns the item to cando[1]. The waits add up to 1 + 2 +
	/// 1 + 0.5 + 0.5 = 5 s.
	/// </summary>
	public IEnumerator DoCanNang () {
		ytuong [0].GetComponent<Animator> ().enabled = false;
		ytuong [0].transform.localScale = Vector3.zero;
		cando [0].GetComponent<BoxCollider2D> ().enabled = false;

		for (int i = 0; i < thongbao.Length; i++) {
			thongbao [i].SetActive (false);
		}

		if (level2Manager.countPeople == 0) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveEvan[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveEvan[1].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		} else if (level2Manager.countPeople == 1) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveLucy[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveLucy[1].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		} else if (level2Manager.countPeople == 2) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveSophie[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveSophie[1].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}
		sound.ZoomIn ();
		iTween.MoveTo (cando [0].gameObject, iTween.Hash ("position", cando [2].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (cando [0].gameObject, iTween.Hash ("scale", cando [2].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (1f);
		// Sorting order is set to fixed values here: 0 while the item sits on cando[2] and 51 on
		// the way back, rather than subtracting DragCan's 5. After this coroutine the order is 51
		// whatever it was before the drag.
		cando [0].GetComponent<SpriteRenderer> ().sortingOrder = 0;
		sound.Can ();
		yield return new WaitForSeconds (2f);

		thongbao [0].SetActive (true);
		sound.SuccessOne ();
		// Person 0 gets thongbao[7] and the others get thongbao[8], with thongbao[0] shown for
		// everyone.
		if (level2Manager.countPeople == 0) {
			thongbao [3].SetActive (false);
			thongbao [7].SetActive (true);
			evanLv2.checkCan = true;
		} else if (level2Manager.countPeople == 1) {
			thongbao [6].SetActive (false);
			thongbao [8].SetActive (true);
			lucyLv2.checkCan = true;
		} else if (level2Manager.countPeople == 2) {
			thongbao [6].SetActive (false);
			thongbao [8].SetActive (true);
			sophieLv2.checkCan = true;
		}

		yield return new WaitForSeconds (1f);
		// CheckYTuong runs after checkCan is set, so the next hint moves past this step. Every
		// thongbao is then cleared before the item goes back.
		CheckYTuong (level2Manager.countPeople);
		for (int i = 0; i < thongbao.Length; i++) {
			thongbao [i].SetActive (false);
		}
		sound.MoveItem ();
		cando [0].GetComponent<SpriteRenderer> ().sortingOrder = 51;
		iTween.MoveTo (cando [0].gameObject, iTween.Hash ("position", cando[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (cando [0].gameObject, iTween.Hash ("scale", cando[1].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (0.5f);
		GameObject eff = (GameObject)Instantiate (level2Manager.effect, box.transform.position, Quaternion.identity);
		Destroy (eff, 2.0f);
		people [level2Manager.countPeople].GetComponent<Animator> ().SetTrigger ("cuoi");

		if (level2Manager.countPeople == 0) {
			sound.BoyKhenLamDung ();
		} else if (level2Manager.countPeople != 0) {
			sound.GirlKhenLamDung ();
		}

		yield return new WaitForSeconds (0.5f);

		for (int i = 0; i < icon.Length; i++) {
			icon [i].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		}
		StartCoroutine (HienYTuong ());

		for (int i = 0; i < level2Manager.choose.Length; i++) {
			if (i != level2Manager.countPeople) {
				level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// Same steps as DragThuocDo, applied to huyetap[0].
	/// </summary>
	public void DragHuyetAp () {
		level2Manager.muitenhuongdan.SetActive (true);
		level2Manager.muitenhuongdan.transform.position = box.transform.position;
		level2Manager.Click ();
		for (int i = 0; i < level2Manager.choose.Length; i++) {
			level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		SpriteRenderer sr = huyetap [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder + 5;
		huyetap [0].GetComponent<Animator> ().enabled = false;
		huyetap [0].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
	}

	/// <summary>
	/// Same return as MoveBackThuocDo, for huyetap[0] and its rest slot huyetap[1].
	/// </summary>
	public IEnumerator MoveBackHuyetAp () {
		level2Manager.muitenhuongdan.SetActive (false);
		sound.MoveItem ();
		huyetap [0].GetComponent<BoxCollider2D> ().enabled = false;
		iTween.MoveTo (huyetap [0].gameObject, huyetap [1].transform.position, 0.3f);
		yield return new WaitForSeconds (0.3f);
		huyetap [0].GetComponent<Animator> ().enabled = true;
		SpriteRenderer sr = huyetap [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder - 5;
		huyetap [0].GetComponent<BoxCollider2D> ().enabled = true;
		for (int i = 0; i < level2Manager.choose.Length; i++) {
			if (i != level2Manager.countPeople) {
				level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// The dragged huyetap[0] is hidden instead of animated, and huyetap[2] carries the step. It
	/// moves to huyetap[3] over 1 s, gets the huyetap trigger after 2 s and shows the result 3 s
	/// later. Then it slides to huyetap[4] while the person reacts. The waits add up to 2 + 3 + 1 +
	/// 1 = 7 s.
	/// </summary>
	public IEnumerator DoHuyetAp () {
		huyetap [0].GetComponent<SpriteRenderer> ().enabled = false;
		// The hidden tool is snapped to its rest slot, so it reappears there when shown again
		// below.
		huyetap [0].transform.position = huyetap [1].transform.position;
		huyetap [0].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

		ytuong [0].GetComponent<Animator> ().enabled = false;
		ytuong [0].transform.localScale = Vector3.zero;
		huyetap [0].GetComponent<BoxCollider2D> ().enabled = false;

		for (int i = 0; i < thongbao.Length; i++) {
			thongbao [i].SetActive (false);
		}

		// This step uses pose slot 2 of the person's array.
		if (level2Manager.countPeople == 0) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveEvan[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveEvan[2].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		} else if (level2Manager.countPeople == 1) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveLucy[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveLucy[2].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		} else if (level2Manager.countPeople == 2) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveSophie[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveSophie[2].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}

		sound.ZoomIn ();
		iTween.MoveTo (huyetap [2].gameObject, iTween.Hash ("position", huyetap[3].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (2f);
		huyetap [2].GetComponent<Animator> ().SetTrigger ("huyetap");
		yield return new WaitForSeconds (3f);

		// thongbao[9] is the same for every person; only the flag set below depends on the index.
		thongbao [0].SetActive (true);
		thongbao [9].SetActive (true);
		sound.SuccessOne ();
		if (level2Manager.countPeople == 0) {
			evanLv2.checkHuyetAp = true;
		} else if (level2Manager.countPeople == 1) {
			lucyLv2.checkHuyetAp = true;
		} else if (level2Manager.countPeople == 2) {
			sophieLv2.checkHuyetAp = true;
		}

		yield return new WaitForSeconds (1f);
		for (int i = 0; i < thongbao.Length; i++) {
			thongbao [i].SetActive (false);
		}
		CheckYTuong (level2Manager.countPeople);
		GameObject eff = (GameObject)Instantiate (level2Manager.effect, box.transform.position, Quaternion.identity);
		Destroy (eff, 2.0f);
		iTween.MoveTo (huyetap [2].gameObject, iTween.Hash ("position", huyetap[4].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		people [level2Manager.countPeople].GetComponent<Animator> ().SetTrigger ("cuoi");

		if (level2Manager.countPeople == 0) {
			sound.BoyKhenLamDung ();
		} else if (level2Manager.countPeople != 0) {
			sound.GirlKhenLamDung ();
		}
		yield return new WaitForSeconds (1f);
		// The sprite shows again at huyetap[1], where it was parked at the start, and the -5
		// undoes DragHuyetAp.
		huyetap [0].GetComponent<SpriteRenderer> ().enabled = true;
		SpriteRenderer sr = huyetap [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder - 5;

		StartCoroutine (HienYTuong ());

		for (int i = 0; i < level2Manager.choose.Length; i++) {
			if (i != level2Manager.countPeople) {
				level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// Same steps as DragThuocDo, applied to nhiptim[0].
	/// </summary>
	public void DragNhipTim () {
		level2Manager.muitenhuongdan.SetActive (true);
		level2Manager.muitenhuongdan.transform.position = box.transform.position;
		level2Manager.Click ();
		for (int i = 0; i < level2Manager.choose.Length; i++) {
			level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		SpriteRenderer sr = nhiptim [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder + 5;
		nhiptim [0].GetComponent<Animator> ().enabled = false;
		nhiptim [0].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
	}

	/// <summary>
	/// Same return as MoveBackThuocDo, for nhiptim[0] and its rest slot nhiptim[1].
	/// </summary>
	public IEnumerator MoveBackNhipTim () {
		level2Manager.muitenhuongdan.SetActive (false);
		sound.MoveItem ();
		nhiptim [0].GetComponent<BoxCollider2D> ().enabled = false;
		iTween.MoveTo (nhiptim [0].gameObject, nhiptim [1].transform.position, 0.3f);
		yield return new WaitForSeconds (0.3f);
		nhiptim [0].GetComponent<Animator> ().enabled = true;
		SpriteRenderer sr = nhiptim [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder - 5;
		nhiptim [0].GetComponent<BoxCollider2D> ().enabled = true;
		for (int i = 0; i < level2Manager.choose.Length; i++) {
			if (i != level2Manager.countPeople) {
				level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// DoNhipTim follows the pattern of DoHuyetAp, but two objects move together. nhiptim[2] and
	/// nhiptim[5] go to nhiptim[3] and [6], get the dientim and nhiptim triggers, and then leave
	/// for nhiptim[4] and [7]. No thongbao result is shown. The waits add up to 2 + 4 + 1 = 7 s.
	/// </summary>
	public IEnumerator DoNhipTim () {
		// The item is hidden and parked at nhiptim[1], so it reappears at rest when its sprite is
		// enabled at the end.
		nhiptim [0].GetComponent<SpriteRenderer> ().enabled = false;
		nhiptim [0].transform.position = nhiptim [1].transform.position;
		nhiptim [0].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);

		ytuong [0].GetComponent<Animator> ().enabled = false;
		ytuong [0].transform.localScale = Vector3.zero;
		nhiptim [0].GetComponent<BoxCollider2D> ().enabled = false;

		for (int i = 0; i < thongbao.Length; i++) {
			thongbao [i].SetActive (false);
		}

		// This step uses pose slot 3 of the person's array.
		if (level2Manager.countPeople == 0) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveEvan[3].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveEvan[3].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		} else if (level2Manager.countPeople == 1) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveLucy[3].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveLucy[3].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		} else if (level2Manager.countPeople == 2) {
			iTween.MoveTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("position", posMoveSophie[3].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.ScaleTo (people [level2Manager.countPeople].gameObject, iTween.Hash ("scale", posMoveSophie[3].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		}

		sound.ZoomIn ();
		iTween.MoveTo (nhiptim [2].gameObject, iTween.Hash ("position", nhiptim[3].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (nhiptim [5].gameObject, iTween.Hash ("position", nhiptim[6].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds (2f);
		nhiptim [2].GetComponent<Animator> ().SetTrigger ("dientim");
		nhiptim [5].GetComponent<Animator> ().SetTrigger ("nhiptim");
		yield return new WaitForSeconds (4f);

		// The flag is set before CheckYTuong, so HienYTuong moves on to the branch after this
		// step.
		if (level2Manager.countPeople == 0) {
			evanLv2.checkNhipTim = true;
		} else if (level2Manager.countPeople == 1) {
			lucyLv2.checkNhipTim = true;
		} else if (level2Manager.countPeople == 2) {
			sophieLv2.checkNhipTim = true;
		}
		CheckYTuong (level2Manager.countPeople);
		GameObject eff = (GameObject)Instantiate (level2Manager.effect, box.transform.position, Quaternion.identity);
		Destroy (eff, 2.0f);
		iTween.MoveTo (nhiptim [2].gameObject, iTween.Hash ("position", nhiptim[4].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (nhiptim [5].gameObject, iTween.Hash ("position", nhiptim[7].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		people [level2Manager.countPeople].GetComponent<Animator> ().SetTrigger ("cuoi");

		if (level2Manager.countPeople == 0) {
			sound.BoyKhenLamDung ();
		} else if (level2Manager.countPeople != 0) {
			sound.GirlKhenLamDung ();
		}
		yield return new WaitForSeconds (1f);
		nhiptim [0].GetComponent<SpriteRenderer> ().enabled = true;
		SpriteRenderer sr = nhiptim [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder - 5;

		StartCoroutine (HienYTuong ());

		for (int i = 0; i < level2Manager.choose.Length; i++) {
			if (i != level2Manager.countPeople) {
				level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// Same steps as DragThuocDo, applied to luctay[0].
	/// </summary>
	public void DragLucTay () {
		level2Manager.muitenhuongdan.SetActive (true);
		level2Manager.muitenhuongdan.transform.position = box.transform.position;
		level2Manager.Click ();
		for (int i = 0; i < level2Manager.choose.Length; i++) {
			level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = false;
		}
		SpriteRenderer sr = luctay [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder + 5;
		luctay [0].GetComponent<Animator> ().enabled = false;
		luctay [0].transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
	}

	/// <summary>
	/// Same return as MoveBackThuocDo, for luctay[0] and its rest slot luctay[1].
	/// </summary>
	public IEnumerator MoveBackLucTay () {
		level2Manager.muitenhuongdan.SetActive (false);
		sound.MoveItem ();
		luctay [0].GetComponent<BoxCollider2D> ().enabled = false;
		iTween.MoveTo (luctay [0].gameObject, luctay [1].transform.position, 0.3f);
		yield return new WaitForSeconds (0.3f);
		luctay [0].GetComponent<Animator> ().enabled = true;
		SpriteRenderer sr = luctay [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder - 5;
		luctay [0].GetComponent<BoxCollider2D> ().enabled = true;
		for (int i = 0; i < level2Manager.choose.Length; i++) {
			if (i != level2Manager.countPeople) {
				level2Manager.choose [i].GetComponent<BoxCollider2D> ().enabled = true;
			}
		}
	}

	/// <summary>
	/// DoLucTay is the last step and moves no person pose. It shows level2Manager.background and a
	/// bounce-scaled luctay[2] animation, then a result, then the end of the level. The waits
	/// before FinishLevel starts add up to 1 + 3 + 2 + 2 = 8 s.
	/// </summary>
	public IEnumerator DoLucTay () {
		luctay [0].GetComponent<BoxCollider2D> ().enabled = false;
		ytuong [0].GetComponent<Animator> ().enabled = false;
		ytuong [0].transform.localScale = Vector3.zero;

		sound.ZoomOut ();

		level2Manager.background.SetActive (true);
		// Both result objects are hidden first, so only the one picked below is visible.
		luctay [3].SetActive (false);
		luctay [4].SetActive (false);
		// luctay[0] goes back to its rest spot within 0.3 s and its order drops by DragLucTay's 5,
		// while luctay[2] scales in alongside.
		iTween.MoveTo (luctay [0].gameObject, luctay[1].transform.position, 0.3f);
		SpriteRenderer sr = luctay [0].GetComponent<SpriteRenderer> ();
		sr.sortingOrder = sr.sortingOrder - 5;

		iTween.ScaleTo (luctay [2].gameObject, iTween.Hash ("scale", new Vector3 (1.0f, 1.0f, 1.0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds (1f);
		luctay [2].GetComponent<Animator> ().SetTrigger ("luctay");
		yield return new WaitForSeconds (3f);

		sound.SuccessOne ();
		// Person 0 sees luctay[3]; any other index sees luctay[4].
		if (level2Manager.countPeople == 0) {
			luctay [3].SetActive (true);
		} else if (level2Manager.countPeople != 0) {
			luctay [4].SetActive (true);
		}

		yield return new WaitForSeconds (2f);
		sound.ZoomIn ();
		iTween.ScaleTo (luctay [2].gameObject, iTween.Hash ("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		level2Manager.effectDone.SetActive (true);
		// This stores 3 under the PlayerPrefs key level3, which Unity keeps between sessions.
		PlayerPrefs.SetInt ("level3", 3);
		yield return new WaitForSeconds (2f);
		// FinishLevel runs as a separate coroutine on this component, and this coroutine ends
		// right after starting it.
		StartCoroutine (level2Manager.FinishLevel ());
	}
}
