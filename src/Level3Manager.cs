/*
 * Runs a level as a fixed chain of drag-and-drop tasks. Each task is a coroutine that moves
 * objects with iTween, plays SoundManager cues and then unlocks the next draggable object. Most
 * tools follow the same trio of calls. A Drag method runs when pickup starts: it stops the idle
 * Animator, raises the sorting order by 5 and hides the hand hint. A MoveBack coroutine returns
 * the object to its home slot, and a completion coroutine plays the task and enables the next
 * tool's BoxCollider2D and Animator. The order runs tovit, taycam, bua, the two iconBongTay icons,
 * keo, choi, chuoiday, binhxit, maysay and the three iconxepdo icons, and the last placement ends
 * the level through CheckList and FinishLevel. The public coroutines only run once a caller passes
 * them to StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level3Manager : MonoBehaviour
{
	/// <summary>
	/// Both references are filled in Start by FindObjectOfType, so Start must run before any
	/// completion coroutine that uses them.
	/// </summary>
	FinishLevel finishLevel;
	CheckList checkList;
	/// <summary>
	/// Any Inspector value is replaced in Start by the SoundManager found in the scene. Every
	/// coroutine here calls through this field, so it must be non-null by then.
	/// </summary>
	public SoundManager sound;
	/// <summary>
	/// tayhuongdan and muitenhuongdan are shared by every task. Steps show and hide them and
	/// usually move them to the current item's home or target; where a step doesn't move them, they
	/// stay where the previous step left them.
	/// </summary>
	public GameObject background,tayhuongdan,muitenhuongdan,soundOff,soundOn,thaygiao,dungcu,effect,clickEffect,effectDone,effectBua;
	/// <summary>
	/// In the tool arrays, index 0 is the draggable object and index 1 is its home slot, which
	/// MoveBack tweens it to; higher indexes are waypoints or targets. iconBongTay keeps its two
	/// draggables at 0 and 1, their targets at 2 and 3 and their homes at 4 and 5. iconxepdoPos
	/// keeps its three targets at 0 to 2 and their homes at 3 to 5.
	/// </summary>
	public GameObject[] popupNoi, uinhayngua, popupNhayNgua, tovit, taycam, bua, uibongtay, popupBongTay, iconBongTay, keo, keoPos, choi, bongtay, uiday, popupDay,chuoiday,binhxit,maysay,uixepdo,iconxepdo,iconxepdoPos;
	/// <summary>
	/// brightColor is applied to a target sprite once its part has been placed there.
	/// </summary>
	public Color brightColor,darkColor;
	/// <summary>
	/// Index of the icon in hand, in iconBongTay (0 or 1) and in iconxepdo (0 to 2). It is never
	/// written in this class, so the caller must set it before DragBongTay or DragXepDo and keep it
	/// unchanged until the matching coroutine ends.
	/// </summary>
	public int countBong,countXep;
	/// <summary>
	/// countGhep counts placed iconBongTay icons, and reaching 2 unlocks keo. countXepDone counts
	/// placed iconxepdo icons, and reaching 3 ends the level. Neither is reset, so each set
	/// completes once per scene load.
	/// </summary>
	int countGhep,countXepDone;
	bool checkNoi;
	

	void Start()
	{
		// The static flag picks which of the two toggle icons is visible. The two branches cover
		// both bool values, so exactly one icon is left active.
		if (SoundManager.checkSoundOff == false)
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
		}
		else if (SoundManager.checkSoundOff == true)
		{
			soundOff.SetActive(true);
			soundOn.SetActive(false);
		}
		// These lookups must come before the lines below, because countThaoTac and both
		// StartCoroutine calls dereference the found instances. If no FinishLevel exists, the next
		// assignment throws a NullReferenceException.
		sound = FindObjectOfType<SoundManager>();
		finishLevel = FindObjectOfType<FinishLevel>();
		checkList = FindObjectOfType<CheckList>();
		PlayerPrefs.SetInt("nowplay", 3);
		PlayerPrefs.SetInt("LoadLoad", 2);
		finishLevel.countThaoTac = 10;

		// ChoLau is started on this component rather than on the SoundManager, so it stops if this
		// object is disabled or destroyed.
		StartCoroutine(sound.ChoLau());
		StartCoroutine(PopupNoi());

	}
	IEnumerator PopupNoi()
    {
		// The intro timing follows the teacher's voice line: he talks for 4.5 s, then the first
		// panel slides in and the screwdriver becomes draggable.
		yield return new WaitForSeconds(0.5f);
		sound.JonasTalkLv3();
		thaygiao.GetComponent<Animator>().SetInteger("state", 1);
		yield return new WaitForSeconds(4.5f);
		thaygiao.GetComponent<Animator>().SetInteger("state", 0);
		sound.MoveItem();
		// uinhayngua[0] slides to uinhayngua[1] while popupNhayNgua[0] grows to scale 1. DapBua
		// later reverses both, using uinhayngua[2] and scale zero.
		iTween.MoveTo(uinhayngua[0].gameObject, iTween.Hash("position", uinhayngua[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(popupNhayNgua[0].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(1f);
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = tovit[1].transform.position;
		// tovit[0] gets its collider only after the panel has settled, so nothing can be dragged
		// during the intro.
		tovit[0].GetComponent<Animator>().enabled = true;
		tovit[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// Spawns the tap effect under the pointer and destroys it after 1 s. Every Drag method calls
	/// this first.
	/// </summary>
	public void Click()
	{
		// ScreenToWorldPoint reads z as the distance from the camera, so the effect is placed 20
		// world units in front of Camera.main. This requires a camera tagged MainCamera.
		Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
		Vector3 targetPosition = Camera.main.ScreenToWorldPoint(position);

		var eff = Instantiate(clickEffect, targetPosition, Quaternion.identity);
		Destroy(eff, 1f);
	}
	/// <summary>
	/// Raises tovit[0] by 5 sorting orders so it draws over the popup while held. MoveBackToVit and
	/// VanVit each subtract the same 5, so every drag must end in exactly one of them or the
	/// layering drifts.
	/// </summary>
	public void DragToVit()
	{
		Click();
		tovit[0].GetComponent<Animator>().enabled = false;
		// The arrow marks popupNhayNgua[1] as the drop area for this tool and for taycam and bua.
		muitenhuongdan.transform.position = popupNhayNgua[1].transform.position;
		muitenhuongdan.SetActive(true);
		tayhuongdan.SetActive(false);
		SpriteRenderer sr = tovit[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder + 5;
	}
	/// <summary>
	/// The collider stays off during the 0.3 s return tween so the item can't be grabbed
	/// mid-flight. It is re-enabled only after the sorting order has been restored.
	/// </summary>
	public IEnumerator MoveBackToVit()
	{
		sound.MoveItem();
		muitenhuongdan.SetActive(false);
		tovit[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(tovit[0].gameObject, tovit[1].transform.position, 0.3f);
		yield return new WaitForSeconds(0.3f);
		SpriteRenderer sr = tovit[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		tayhuongdan.SetActive(true);
		tovit[0].GetComponent<Animator>().enabled = true;
		tovit[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// Poses tovit[0] at tovit[2] and then drives it to tovit[3], which swaps popupNhayNgua[2] for
	/// [3]. It repeats the same with tovit[4] to tovit[5], swapping [4] for [5]. It then returns
	/// the tool home and unlocks taycam. The waits add up to 8 s, and the collider is never
	/// re-enabled, so tovit can be used only once.
	/// </summary>
	public IEnumerator VanVit()
	{
		sound.MoveItem();
		tovit[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(tovit[0].gameObject, iTween.Hash("position", tovit[2].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(tovit[0].gameObject, iTween.Hash("rotation", tovit[2].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		// The Animator, stopped in DragToVit, is turned back on in state 1 for the two 2 s linear
		// moves.
		tovit[0].GetComponent<Animator>().enabled = true;
		tovit[0].GetComponent<Animator>().SetInteger("state", 1);
		sound.VanVit();
		iTween.MoveTo(tovit[0].gameObject, iTween.Hash("position", tovit[3].transform.position, "time", 2, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(2f);
		popupNhayNgua[2].GetComponent<SpriteRenderer>().enabled = false;
		popupNhayNgua[3].SetActive(true);
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(tovit[0].gameObject, iTween.Hash("position", tovit[4].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(tovit[0].gameObject, iTween.Hash("rotation", tovit[4].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		sound.VanVit();
		iTween.MoveTo(tovit[0].gameObject, iTween.Hash("position", tovit[5].transform.position, "time", 2, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(2f);
		sound.BoyKhenLamDung();
		popupNhayNgua[4].GetComponent<SpriteRenderer>().enabled = false;
		popupNhayNgua[5].SetActive(true);
		iTween.MoveTo(tovit[0].gameObject, iTween.Hash("position", tovit[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(tovit[0].gameObject, iTween.Hash("rotation", tovit[1].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		SpriteRenderer sr = tovit[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		// From here on, taycam[0] is the only newly unlocked item, and the hand hint jumps to its
		// home.
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = taycam[1].transform.position;
		taycam[0].GetComponent<Animator>().enabled = true;
		taycam[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// Same pickup pattern as DragToVit. The +5 is undone by MoveBackTayNam; GhepTayNam hides the
	/// sprite instead.
	/// </summary>
	public void DragTayNam()
	{
		Click();
		taycam[0].GetComponent<Animator>().enabled = false;
		SpriteRenderer sr = taycam[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder + 5;
		muitenhuongdan.transform.position = popupNhayNgua[1].transform.position;
		muitenhuongdan.SetActive(true);
		tayhuongdan.SetActive(false);
	}
	/// <summary>
	/// Mirrors MoveBackToVit for taycam[0], using the same 0.3 s return and the same collider
	/// lockout.
	/// </summary>
	public IEnumerator MoveBackTayNam()
	{
		sound.MoveItem();
		muitenhuongdan.SetActive(false);
		taycam[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(taycam[0].gameObject, taycam[1].transform.position, 0.3f);
		yield return new WaitForSeconds(0.3f);
		SpriteRenderer sr = taycam[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		tayhuongdan.SetActive(true);
		taycam[0].GetComponent<Animator>().enabled = true;
		taycam[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// Flies taycam[0] onto taycam[2], matching that anchor's position and scale over 1 s. It then
	/// hides the flown sprite and brightens popupNhayNgua[6] to show the part in place.
	/// </summary>
	public IEnumerator GhepTayNam()
	{
		sound.MoveItem();
		taycam[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(taycam[0].gameObject, iTween.Hash("position", taycam[2].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(taycam[0].gameObject, iTween.Hash("scale", taycam[2].transform.localScale, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		sound.BoyKhenLamDung();
		var eff = Instantiate(effect, taycam[2].transform.position, Quaternion.identity);
		Destroy(eff, 2f);
		taycam[0].GetComponent<SpriteRenderer>().enabled = false;
		popupNhayNgua[6].GetComponent<SpriteRenderer>().color = brightColor;
		yield return new WaitForSeconds(1f);
		tayhuongdan.SetActive(true);
		// The hint points at bua[4], the strike point, rather than bua's home slot bua[1].
		tayhuongdan.transform.position = bua[4].transform.position;
		bua[0].GetComponent<BoxCollider2D>().enabled = true;
		bua[0].GetComponent<Animator>().enabled = true;
	}
	/// <summary>
	/// Same pickup pattern for bua[0]. Its +5 is undone by MoveBackBua or at the end of DapBua.
	/// </summary>
	public void DragBua()
	{
		Click();
		bua[0].GetComponent<Animator>().enabled = false;
		SpriteRenderer sr = bua[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder + 5;
		muitenhuongdan.transform.position = popupNhayNgua[1].transform.position;
		muitenhuongdan.SetActive(true);
		tayhuongdan.SetActive(false);
	}
	/// <summary>
	/// Mirrors MoveBackToVit for bua[0].
	/// </summary>
	public IEnumerator MoveBackBua()
	{
		sound.MoveItem();
		muitenhuongdan.SetActive(false);
		bua[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(bua[0].gameObject, bua[1].transform.position, 0.3f);
		yield return new WaitForSeconds(0.3f);
		SpriteRenderer sr = bua[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		tayhuongdan.SetActive(true);
		bua[0].GetComponent<Animator>().enabled = true;
		bua[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	public IEnumerator DapBua() 
	{
		// The collider goes off first and is never re-enabled, so the strike sequence runs once
		// and can't be restarted by another drop.
		bua[0].GetComponent<BoxCollider2D>().enabled = false;
		sound.MoveItem();
		iTween.MoveTo(bua[0].gameObject, iTween.Hash("position", bua[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(bua[0].gameObject, iTween.Hash("rotation", bua[2].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		// Each strike is a slow swing back to the bua[2] angle and then a fast 0.2 s snap to the
		// bua[3] angle. The target is squashed to y 0.8 on the first hit and 0.6 on the second,
		// and is swapped for its finished sprite on the third.
		iTween.RotateTo(bua[0].gameObject, iTween.Hash("rotation", bua[3].transform.eulerAngles, "time", 0.2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		popupNhayNgua[7].transform.localScale = new Vector3(1f, 0.8f, 1f);
		var effbua = Instantiate(effectBua, bua[4].transform.position, Quaternion.Euler(0, 0,130));
		Destroy(effbua, 2f);
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(bua[0].gameObject, iTween.Hash("rotation", bua[2].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(bua[0].gameObject, iTween.Hash("rotation", bua[3].transform.eulerAngles, "time", 0.2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		popupNhayNgua[7].transform.localScale = new Vector3(1f, 0.6f, 1f);
		var effbua1 = Instantiate(effectBua, bua[4].transform.position, Quaternion.Euler(0, 0, 130));
		Destroy(effbua1, 2f);
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(bua[0].gameObject, iTween.Hash("rotation", bua[2].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		iTween.RotateTo(bua[0].gameObject, iTween.Hash("rotation", bua[3].transform.eulerAngles, "time", 0.2f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.3f);
		// On the third strike, popupNhayNgua[7] is swapped for [8] instead of being squashed
		// further.
		popupNhayNgua[7].SetActive(false);
		popupNhayNgua[8].SetActive(true);
		var effbua2 = Instantiate(effectBua, bua[4].transform.position, Quaternion.Euler(0,0,130));
		Destroy(effbua2, 2f);
		var eff = Instantiate(effect, bua[4].transform.position, Quaternion.Euler(0, 0, 130));
		Destroy(eff, 2f);
		yield return new WaitForSeconds(0.5f);
		sound.MoveItem();
		iTween.MoveTo(bua[0].gameObject, iTween.Hash("position", bua[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		SpriteRenderer sr = bua[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		sound.ZoomIn();
		// With the strikes done, the panel closes through the reverse of PopupNoi's tweens. The
		// teacher then animates for 1 s before uibongtay opens.
		iTween.MoveTo(uinhayngua[0].gameObject, iTween.Hash("position", uinhayngua[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(popupNhayNgua[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		thaygiao.GetComponent<Animator>().SetInteger("state", 1);
		sound.BoyKhenLamDung();
		var eff1 = Instantiate(effect, popupNhayNgua[9].transform.position, Quaternion.Euler(0, 0, 130));
		Destroy(eff1, 2f);
		yield return new WaitForSeconds(1f);
		thaygiao.GetComponent<Animator>().SetInteger("state", 0);
		iTween.MoveTo(uibongtay[0].gameObject, iTween.Hash("position", uibongtay[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(popupBongTay[0].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		yield return new WaitForSeconds(0.5f);
		// Both icons become draggable at once. DragBongTay then locks whichever one is not in
		// hand.
		iconBongTay[0].GetComponent<BoxCollider2D>().enabled = true;
		iconBongTay[1].GetComponent<BoxCollider2D>().enabled = true;
		iconBongTay[0].GetComponent<Animator>().enabled = true;
		iconBongTay[1].GetComponent<Animator>().enabled = true;
	}
	/// <summary>
	/// Uses countBong to pick the held icon. The loop disables the other icon's collider, so only
	/// one iconBongTay icon can be dragged at a time.
	/// </summary>
	public void DragBongTay()
	{
		Click();
		tayhuongdan.SetActive(false);
		muitenhuongdan.SetActive(true);
		// The arrow marks popupBongTay[2], the drop area shared by both icons.
		muitenhuongdan.transform.position = popupBongTay[2].transform.position;
		iconBongTay[countBong].GetComponent<Animator>().enabled = false;
		SpriteRenderer sr = iconBongTay[countBong].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder + 5;
		for (int i = 0; i < 2; i++)
		{
			if (i != countBong)
            {
				iconBongTay[i].GetComponent<BoxCollider2D>().enabled = false;
			}
        }
	}
	/// <summary>
	/// Returns the held icon to its home slot at countBong + 4. Both idle animators are paused and
	/// both icons are reset to 0.5 scale before the animators restart.
	/// </summary>
	public IEnumerator MoveBackBongTay()
	{
		muitenhuongdan.SetActive(false);
		iconBongTay[0].GetComponent<Animator>().enabled = false;
		iconBongTay[1].GetComponent<Animator>().enabled = false;
		iconBongTay[0].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		iconBongTay[1].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		// The returning icon's collider is switched on before its tween starts, so it can be
		// grabbed again during the 0.3 s flight.
		iconBongTay[countBong].GetComponent<BoxCollider2D>().enabled = true;
		iTween.MoveTo(iconBongTay[countBong].gameObject, iconBongTay[countBong + 4].transform.position, 0.3f);
		sound.MoveItem();
		yield return new WaitForSeconds(0.3f);
		SpriteRenderer sr = iconBongTay[countBong].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		iconBongTay[0].GetComponent<Animator>().enabled = true;
		iconBongTay[1].GetComponent<Animator>().enabled = true;
		for (int i = 0; i < 2; i++)
		{
			// An icon counts as still at home when its x is within 0.2 units of its home slot. For
			// example, once icon 0 sits on iconBongTay[2], its x is normally farther than 0.2 from
			// iconBongTay[4], so it stays locked and only icon 1 is re-enabled.
			if (Mathf.Abs(iconBongTay[i].transform.position.x - iconBongTay[i + 4].transform.position.x) < 0.2f)
			{
				iconBongTay[i].GetComponent<BoxCollider2D>().enabled = true;
			}
		}
	}
	/// <summary>
	/// Flies the held icon onto its target at countBong + 2, matching that target's position,
	/// rotation and scale in 0.5 s. It then hides the icon, brightens the target and counts the
	/// placement.
	/// </summary>
	public IEnumerator GhepBong()
	{
		sound.MoveItem();
		iconBongTay[countBong].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(iconBongTay[countBong].gameObject, iTween.Hash("position", iconBongTay[countBong + 2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(iconBongTay[countBong].gameObject, iTween.Hash("rotation", iconBongTay[countBong + 2].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(iconBongTay[countBong].gameObject, iTween.Hash("scale", iconBongTay[countBong + 2].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		countGhep++;
		iconBongTay[countBong].GetComponent<SpriteRenderer>().enabled = false;
		sound.SuccessOne();
		iconBongTay[countBong + 2].GetComponent<SpriteRenderer>().color = brightColor;
		// Re-opens only the icons still at home, using the same 0.2 x test as MoveBackBongTay.
		// This undoes the lock that DragBongTay set.
		for (int i = 0; i < 2; i++)
		{
			if (Mathf.Abs(iconBongTay[i].transform.position.x - iconBongTay[i + 4].transform.position.x) < 0.2f)
			{
				iconBongTay[i].GetComponent<BoxCollider2D>().enabled = true;
			}
		}
		// Only the second placement continues. After 1 s it shows iconBongTay[6] and [7] and
		// unlocks keo.
		if (countGhep == 2)
		{
			yield return new WaitForSeconds(1f);
			sound.SuccessOne();
			iconBongTay[6].SetActive(true);
			iconBongTay[7].SetActive(true);
			tayhuongdan.transform.position = keo[1].transform.position;
			tayhuongdan.SetActive(true);
			keo[0].GetComponent<Animator>().enabled = true;
			keo[0].GetComponent<BoxCollider2D>().enabled = true;
		}
	}
	/// <summary>
	/// The arrow is shown without being moved, so it stays at popupBongTay[2], where DragBongTay
	/// left it.
	/// </summary>
	public void DragKeo()
	{
		Click();
		keo[0].GetComponent<Animator>().enabled = false;
		SpriteRenderer sr = keo[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder + 5;
		muitenhuongdan.SetActive(true);
		tayhuongdan.SetActive(false);
	}
	/// <summary>
	/// Mirrors MoveBackToVit for keo[0].
	/// </summary>
	public IEnumerator MoveBackKeo()
	{
		sound.MoveItem();
		muitenhuongdan.SetActive(false);
		keo[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(keo[0].gameObject, keo[1].transform.position, 0.3f);
		yield return new WaitForSeconds(0.3f);
		SpriteRenderer sr = keo[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		tayhuongdan.SetActive(true);
		keo[0].GetComponent<Animator>().enabled = true;
		keo[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// Moves keo[0] onto keoPos[0] and then visits every keoPos point in 0.5 s steps while keo[2]
	/// is shown. Afterwards it swaps iconBongTay[2] for popupBongTay[3], returns the tool home and
	/// unlocks choi.
	/// </summary>
	public IEnumerator DoKeo()
	{
		sound.MoveItem();
		keo[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(keo[0].gameObject, iTween.Hash("position", keoPos[0].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(keo[0].gameObject, iTween.Hash("rotation", keoPos[0].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		sound.BoiKeo();
		keo[2].SetActive(true);
		// The first pass targets keoPos[0], where the tool already is, so it acts as a 0.5 s
		// pause. BoiKeo plays once before the loop and again on each odd index; with 4 points, it
		// plays before the loop and at i = 1 and i = 3.
		for (int i = 0; i < keoPos.Length; i++)
        {
			iTween.MoveTo(keo[0].gameObject, iTween.Hash("position", keoPos[i].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(keo[0].gameObject, iTween.Hash("rotation", keoPos[i].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
			if (i % 2 == 1)
            {
				sound.BoiKeo();
			}
			yield return new WaitForSeconds(0.5f);
		}
		sound.BoyKhenLamDung();
		keo[2].SetActive(false);
		iconBongTay[2].SetActive(false);
		popupBongTay[3].SetActive(true);
		SpriteRenderer sr = keo[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		var eff = Instantiate(effect, popupBongTay[2].transform.position, Quaternion.identity);
		Destroy(eff, 2f);
		sound.MoveItem();
		iTween.MoveTo(keo[0].gameObject, iTween.Hash("position", keo[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.RotateTo(keo[0].gameObject, iTween.Hash("rotation", keo[1].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = choi[1].transform.position;
		choi[0].GetComponent<BoxCollider2D>().enabled = true;
		choi[0].GetComponent<Animator>().enabled = true;
	}
	/// <summary>
	/// Same pickup pattern for choi[0]. The arrow keeps its last position.
	/// </summary>
	public void DragChoi()
	{
		Click();
		choi[0].GetComponent<Animator>().enabled = false;
		SpriteRenderer sr = choi[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder + 5;
		muitenhuongdan.SetActive(true);
		tayhuongdan.SetActive(false);
	}
	/// <summary>
	/// Mirrors MoveBackToVit for choi[0].
	/// </summary>
	public IEnumerator MoveBackChoi()
	{
		sound.MoveItem();
		muitenhuongdan.SetActive(false);
		choi[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(choi[0].gameObject, choi[1].transform.position, 0.3f);
		yield return new WaitForSeconds(0.3f);
		SpriteRenderer sr = choi[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		tayhuongdan.SetActive(true);
		choi[0].GetComponent<Animator>().enabled = true;
		choi[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// Swaps popupBongTay[3] for [1] and sends choi home. It then closes the bongtay panel, runs
	/// the teacher's 1 s reaction and opens the popupDay panel.
	/// </summary>
	public IEnumerator ChoiDone() 
	{
		sound.MoveItem();
		popupBongTay[1].SetActive(true);
		popupBongTay[3].SetActive(false);
		iTween.MoveTo(choi[0].gameObject, choi[1].transform.position, 0.3f);
		yield return new WaitForSeconds(1f);
		sound.ZoomIn();
		iTween.ScaleTo(popupBongTay[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo(uibongtay[0].gameObject, iTween.Hash("position", uibongtay[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		thaygiao.GetComponent<Animator>().SetInteger("state", 1);
		sound.BoyKhenLamDung();
		// The effect spawns at the world origin rather than at an anchor.
		var eff1 = Instantiate(effect, Vector3.zero, Quaternion.identity);
		Destroy(eff1, 2f);
		yield return new WaitForSeconds(1f);
		thaygiao.GetComponent<Animator>().SetInteger("state", 0);
		sound.MoveItem();
		iTween.ScaleTo(popupDay[0].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(uiday[0].gameObject, iTween.Hash("position", uiday[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = chuoiday[1].transform.position;
		// chuoiday[0] becomes draggable immediately, while the 0.5 s panel tweens are still
		// running.
		chuoiday[0].GetComponent<BoxCollider2D>().enabled = true;
		chuoiday[0].GetComponent<Animator>().enabled = true;

	}
	/// <summary>
	/// The arrow marks chuoiday[2], the target that GhepChuoiDay flies the item onto.
	/// </summary>
	public void DragChuoiDay()
	{
		Click();
		chuoiday[0].GetComponent<Animator>().enabled = false;
		SpriteRenderer sr = chuoiday[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder + 5;
		muitenhuongdan.transform.position = chuoiday[2].transform.position;
		muitenhuongdan.SetActive(true);
		tayhuongdan.SetActive(false);
	}
	/// <summary>
	/// Mirrors MoveBackToVit for chuoiday[0].
	/// </summary>
	public IEnumerator MoveBackChuoiDay()
	{
		sound.MoveItem();
		muitenhuongdan.SetActive(false);
		chuoiday[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(chuoiday[0].gameObject, chuoiday[1].transform.position, 0.3f);
		yield return new WaitForSeconds(0.3f);
		SpriteRenderer sr = chuoiday[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		tayhuongdan.SetActive(true);
		chuoiday[0].GetComponent<Animator>().enabled = true;
		chuoiday[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// Matches chuoiday[0] to chuoiday[2] in 0.5 s. It then hides both sprites and shows
	/// chuoiday[3] as the joined result, and after 1 s unlocks binhxit.
	/// </summary>
	public IEnumerator GhepChuoiDay()
	{
		chuoiday[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(chuoiday[0].gameObject, iTween.Hash("position", chuoiday[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(chuoiday[0].gameObject, iTween.Hash("scale", chuoiday[2].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		sound.MoveItem();
		yield return new WaitForSeconds(0.5f);
		sound.SuccessOne();
		chuoiday[0].GetComponent<SpriteRenderer>().enabled = false;
		chuoiday[2].GetComponent<SpriteRenderer>().enabled = false;
		chuoiday[3].SetActive(true);
		yield return new WaitForSeconds(1f);
		tayhuongdan.transform.position = binhxit[1].transform.position;
		tayhuongdan.SetActive(true);
		binhxit[0].GetComponent<BoxCollider2D>().enabled = true;
		binhxit[0].GetComponent<Animator>().enabled = true;
	}
	/// <summary>
	/// Unlike most Drag methods, this one leaves the arrow hidden.
	/// </summary>
	public void DragBinhXit()
	{
		Click();
		binhxit[0].GetComponent<Animator>().enabled = false;
		SpriteRenderer sr = binhxit[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder + 5;
		tayhuongdan.SetActive(false);
	}
	/// <summary>
	/// Mirrors MoveBackToVit for binhxit[0].
	/// </summary>
	public IEnumerator MoveBackBinhXit()
	{
		sound.MoveItem();
		muitenhuongdan.SetActive(false);
		binhxit[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(binhxit[0].gameObject, binhxit[1].transform.position, 0.3f);
		yield return new WaitForSeconds(0.3f);
		SpriteRenderer sr = binhxit[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		tayhuongdan.SetActive(true);
		binhxit[0].GetComponent<Animator>().enabled = true;
		binhxit[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// Sends binhxit[0] back home in 0.5 s and waits 1 s in total before restoring its order and
	/// unlocking maysay.
	/// </summary>
	public IEnumerator XitNuoc()
	{
		sound.MoveItem();
		iTween.MoveTo(binhxit[0].gameObject, iTween.Hash("position", binhxit[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(1f);
		SpriteRenderer sr = binhxit[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		tayhuongdan.SetActive(true);
		tayhuongdan.transform.position = maysay[1].transform.position;
		maysay[0].GetComponent<Animator>().enabled = true;
		maysay[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// Like DragBinhXit, this leaves the arrow hidden.
	/// </summary>
	public void DragMaySay()
	{
		Click();
		maysay[0].GetComponent<Animator>().enabled = false;
		SpriteRenderer sr = maysay[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder + 5;
		tayhuongdan.SetActive(false);
	}
	/// <summary>
	/// Mirrors MoveBackToVit for maysay[0].
	/// </summary>
	public IEnumerator MoveBackMaySay()
	{
		sound.MoveItem();
		muitenhuongdan.SetActive(false);
		maysay[0].GetComponent<BoxCollider2D>().enabled = false;
		iTween.MoveTo(maysay[0].gameObject, maysay[1].transform.position, 0.3f);
		yield return new WaitForSeconds(0.3f);
		SpriteRenderer sr = maysay[0].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		tayhuongdan.SetActive(true);
		maysay[0].GetComponent<Animator>().enabled = true;
		maysay[0].GetComponent<BoxCollider2D>().enabled = true;
	}
	/// <summary>
	/// Returns maysay home and closes the day panel while the teacher animates for 1 s. It then
	/// opens uixepdo and, 0.5 s later, enables all three iconxepdo icons.
	/// </summary>
	public IEnumerator SayDay()
	{
		sound.MoveItem();
		iTween.MoveTo(maysay[0].gameObject, iTween.Hash("position", maysay[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		sound.ZoomIn();
		iTween.ScaleTo(popupDay[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(uiday[0].gameObject, iTween.Hash("position", uiday[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		thaygiao.GetComponent<Animator>().SetInteger("state", 1);
		sound.BoyKhenLamDung();
		yield return new WaitForSeconds(1f);
		thaygiao.GetComponent<Animator>().SetInteger("state", 0);
		sound.ZoomOut();
		iTween.ScaleTo(uixepdo[0].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
		yield return new WaitForSeconds(0.5f);
		for (int i = 0; i < 3; i++)
        {
			iconxepdo[i].GetComponent<Animator>().enabled = true;
			iconxepdo[i].GetComponent<BoxCollider2D>().enabled = true;
		}
	}
	/// <summary>
	/// Uses countXep to pick the held icon and reveals that icon's own target slot, including its
	/// collider, for the drop. All three idle animators stop, and the other two icons are locked.
	/// </summary>
	public void DragXepDo()
    {
		Click();
		SpriteRenderer sr = iconxepdo[countXep].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder + 5;
		iconxepdoPos[countXep].GetComponent<BoxCollider2D>().enabled = true;
		iconxepdoPos[countXep].GetComponent<SpriteRenderer>().enabled = true;
		muitenhuongdan.SetActive(true);
		muitenhuongdan.transform.position = iconxepdoPos[countXep].transform.position;
		for (int i = 0; i < 3; i++)
		{
			iconxepdo[i].GetComponent<Animator>().enabled = false;
			if (i != countXep)
			{
				iconxepdo[i].GetComponent<BoxCollider2D>().enabled = false;
			}
		}
	}
	/// <summary>
	/// Hides the target slot again and returns the held icon to iconxepdoPos[countXep + 3]. The
	/// loop then re-opens only the icons whose x is still within 0.2 of their home slots.
	/// </summary>
	public IEnumerator MoveBackXepDo()
	{
		sound.MoveItem();
		iconxepdo[countXep].GetComponent<BoxCollider2D>().enabled = false;
		SpriteRenderer sr = iconxepdo[countXep].GetComponent<SpriteRenderer>();
		sr.sortingOrder = sr.sortingOrder - 5;
		iconxepdoPos[countXep].GetComponent<BoxCollider2D>().enabled = false;
		iconxepdoPos[countXep].GetComponent<SpriteRenderer>().enabled = false;
		muitenhuongdan.SetActive(false);
		iTween.MoveTo(iconxepdo[countXep].gameObject, iconxepdoPos[countXep + 3].transform.position, 0.3f);
		yield return new WaitForSeconds(0.3f);
		for (int i = 0; i < 3; i++)
		{
			if (Mathf.Abs(iconxepdo[i].transform.position.x - iconxepdoPos[i + 3].transform.position.x) < 0.2f)
			{
				iconxepdo[i].GetComponent<BoxCollider2D>().enabled = true;
				iconxepdo[i].GetComponent<Animator>().enabled = true;
			}
		}


	}
	/// <summary>
	/// Flies the held icon onto its slot, matching position and scale in 0.5 s. Slot 0 is replaced
	/// by dungcu; the other slots turn brightColor.
	/// </summary>
	public IEnumerator XepDo()
	{
		iconxepdo[countXep].GetComponent<BoxCollider2D>().enabled = false;
		iconxepdoPos[countXep].GetComponent<BoxCollider2D>().enabled = false;

		sound.ZoomIn();
		iTween.MoveTo(iconxepdo[countXep].gameObject, iTween.Hash("position", iconxepdoPos[countXep].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(iconxepdo[countXep].gameObject, iTween.Hash("scale", iconxepdoPos[countXep].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		if (countXep == 0)
        {
			dungcu.SetActive(true);
			iconxepdoPos[countXep].SetActive(false);
		}
		else if (countXep != 0)
        {
			iconxepdoPos[countXep].GetComponent<SpriteRenderer>().color = brightColor;
        }
		iconxepdo[countXep].GetComponent<SpriteRenderer>().enabled = false;
		sound.BoyKhenLamDung();
		thaygiao.GetComponent<Animator>().SetInteger("state", 1);
		yield return new WaitForSeconds(1f);
		thaygiao.GetComponent<Animator>().SetInteger("state", 0);
		// The count rises only after the 1 s teacher reaction. A third placement then closes
		// uixepdo.
		countXepDone++;
		for (int i = 0; i < 3; i++)
		{
			if (Mathf.Abs(iconxepdo[i].transform.position.x - iconxepdoPos[i + 3].transform.position.x) < 0.2f)
			{
				iconxepdo[i].GetComponent<BoxCollider2D>().enabled = true;
				iconxepdo[i].GetComponent<Animator>().enabled = true;
			}
		}
		// The finish sequence takes 5.5 s: the panel shrinks (0.5 s), effectDone shows (1 s), then
		// background and checkList.Stick run 4 s before FinishLevel.FinishDone starts. The level4
		// key is saved before any of the effects.
		if (countXepDone == 3)
        {
			sound.ZoomIn();
			iTween.ScaleTo(uixepdo[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			PlayerPrefs.SetInt("level4", 4);
			effectDone.SetActive(true);
			yield return new WaitForSeconds(1f);
			background.SetActive(true);
			StartCoroutine(checkList.Stick(6));
			yield return new WaitForSeconds(4f);
			StartCoroutine(finishLevel.FinishDone());
		}

	}

	
}
