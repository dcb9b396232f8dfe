/*
 * Runs one level as a fixed chain of coroutines: PopupNoi plays the intro, then HienYTuong opens
 * round 0, and each of six success coroutines ends by calling HienYTuong with the next round
 * number, 1 through 6. Every draggable item in those rounds follows one pattern: a Drag method
 * readies it and shows the guide arrow, a MoveBack coroutine slides it to its home marker after a
 * miss, and a success coroutine plays the step and moves on. After round 6, DragPhaChe, PhaCheDone
 * and RotNuoc drive the Image fills through DayNuoc and UongNuoc and end by starting
 * CheckList.Stick and FinishLevel.FinishDone. The scene references found in Start are shared by
 * all of these, as are muitenhuongdan and the Animator of bacsy, which each success switches on
 * for 1.5 to 2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level5Manager : MonoBehaviour {
    /// <summary>
    /// scirpt trong hierachy
    /// </summary>
    FinishLevel finishLevel;
    /// <summary>
    /// Found in Start; RotNuoc starts its Stick(6) coroutine four seconds before FinishDone.
    /// </summary>
    CheckList checkList;


    /// <summary>
    ///gameobject
    /// </summary>
    public SoundManager sound;

    /// <summary>
    /// muitenhuongdan is the guide arrow, shown while an item is held and hidden when it is dropped
    /// or sent home. effect is spawned at the world origin for two seconds on most successes, and
    /// bacsyPos is where PopupNoi slides bacsy.
    /// </summary>
    public GameObject background, tayhuongdan, muitenhuongdan, soundOff, soundOn, evan, bacsy, bacsyPos, uiRight, effect, clickEffect, effectDone;

    /// <summary>
    /// In banggac, huyetap, nhiptim, nhietke, khanmat, chuomda and binhnuoc, index 1 is the home
    /// marker the item returns to, and higher indices are per-step extras such as path points,
    /// helpers and target markers. Index 0 is the dragged item in all of these except khanmat,
    /// where the dragged copy is index 2. ytuong[0] is the bubble that HienYTuong scales in, and
    /// ytuong[1..] are its contents, one shown per round.
    /// </summary>
    public GameObject[] popupNoi, ytuong, iconRight, iconRightPos, jonas, banggac, banggacPos, huyetap, nhiptim, nhietke, khanmat, chuomda, popupPhache, binhnuoc, lynuoc, chan;
    public Color brightColor, darkColor;
    /// <summary>
    /// nuoc drains while nuoc2 fills in DayNuoc, and nuoc1 drains in UongNuoc; Image clamps
    /// fillAmount to the range 0 to 1.
    /// </summary>
    public Image nuoc, nuoc2, nuoc1;
    public int count, countPeople, countPhaChe;
    public bool checkFirst;
    /// <summary>
    /// Elapsed counters for DayNuoc and UongNuoc. Nothing here resets them, so each loop can run up
    /// to 2 only once per scene load.
    /// </summary>
    float time, time1;
    bool checkNoi;
    // Use this for initialization
    void Start () {
        // Progress keys are written before anything else; RotNuoc writes level6 again at the end.
        PlayerPrefs.SetInt("level6", 6);
        // The icons follow the static flag, so they can be set before the SoundManager instance is
        // looked up.
        if (SoundManager.checkSoundOff == false) {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        } else if (SoundManager.checkSoundOff == true) {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        // These lookups must come before the two coroutines below, which call into sound and
        // finishLevel.
        sound = FindObjectOfType<SoundManager>();
        finishLevel = FindObjectOfType<FinishLevel>();
        checkList = FindObjectOfType<CheckList>();
        PlayerPrefs.SetInt("nowplay", 5);
        PlayerPrefs.SetInt("LoadLoad", 2);
        finishLevel.countThaoTac = 10;


        StartCoroutine(sound.ChoLau());
        StartCoroutine(PopupNoi());
	}
    /// <summary>
    /// Intro timeline: a 0.5 s pause, jonas[0] talks with Animator state 1 for 7 s, then goes back
    /// to state 0 and slides to jonas[1] in 0.5 s. bacsy then slides to bacsyPos, uiRight appears
    /// and round 0 starts. The bacsy Animator is switched off 0.5 s later and stays off until a
    /// success turns it on.
    /// </summary>
    IEnumerator PopupNoi() {
        yield return new WaitForSeconds(0.5f);
        jonas[0].GetComponent<Animator>().SetInteger("state", 1);
        sound.JonasTalkLv5();
        yield return new WaitForSeconds(7f);
        jonas[0].GetComponent<Animator>().SetInteger("state", 0);
        iTween.MoveTo(jonas[0].gameObject, iTween.Hash("position", jonas[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(bacsy.gameObject, iTween.Hash("position", bacsyPos.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        uiRight.SetActive(true);
        StartCoroutine(HienYTuong(0));
        yield return new WaitForSeconds(0.5f);
        bacsy.GetComponent<Animator>().enabled = false;
    }

    public void Click() {
        // The z value is the depth from the camera that ScreenToWorldPoint uses, so the click
        // effect appears 20 units in front of it.
        Vector3 positionMouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 positionClick = Camera.main.ScreenToWorldPoint(positionMouse);
        GameObject eff = Instantiate(clickEffect, positionClick, Quaternion.identity);
        // Each click spawns its own copy of the effect, and each copy is destroyed after one
        // second.
        Destroy(eff, 1);
    }

    /// <summary>
    /// Advances the iconRight strip and shows the bubble for round countYTuong. For rounds 1 to 4
    /// the previous icon shrinks away, the current and next icons slide into the two slots and the
    /// one after that grows in. For example, countYTuong 2 shrinks iconRight[1], moves iconRight[2]
    /// and [3] to iconRightPos[0] and [1], and grows iconRight[4] to scale 1. Rounds 0, 5 and 6
    /// skip this shuffle.
    /// </summary>
    public IEnumerator HienYTuong(int countYTuong) {
        if (countYTuong > 0 && countYTuong < 5) {
            iTween.ScaleTo(iconRight[countYTuong - 1].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(iconRight[countYTuong].gameObject, iTween.Hash("position", iconRightPos[0].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(iconRight[countYTuong + 1].gameObject, iTween.Hash("position", iconRightPos[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            if (countYTuong != 1) {
                // Round 1 grows the incoming icon to 0.6 rather than to 1.
                iTween.ScaleTo(iconRight[countYTuong + 2].gameObject, iTween.Hash("scale", new Vector3(1, 1, 1), "time", 0.5f, "easetype", iTween.EaseType.linear));
            } else if (countYTuong == 1) {
                iTween.ScaleTo(iconRight[countYTuong + 2].gameObject, iTween.Hash("scale", new Vector3(0.6f, 0.6f, 0.6f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            }
            yield return new WaitForSeconds(0.5f);
        }

        // Only ytuong[countYTuong + 1] stays active, so round 0 shows ytuong[1], and round 6 needs
        // at least eight entries.
        for (int i = 1; i < ytuong.Length; i++) {
            ytuong[i].SetActive(false);
        }
        ytuong[countYTuong+1].SetActive(true);
        iTween.ScaleTo(ytuong[0].gameObject, iTween.Hash("scale", new Vector3(2, 2, 2), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.5f);
        // Input opens only after the 0.5 s bubble scale, and only on iconRight[countYTuong]. Each
        // success coroutine and DragPhaChe later switch the bubble Animator off and shrink the
        // bubble to zero.
        ytuong[0].GetComponent<Animator>().enabled = true;
        iconRight[countYTuong].GetComponent<BoxCollider2D>().enabled = true;
        iconRight[countYTuong].GetComponent<Animator>().enabled = true;
    }

    /// <summary>
    /// Drag start: the Animator is switched off and the sprite's sorting order is raised by 5 so it
    /// draws above its neighbours. Only MoveBackBangGac lowers it by the same 5, so each drag that
    /// misses must end in exactly one return or the order drifts. BangVetThuong overwrites the
    /// order at each path point instead.
    /// </summary>
    public void DragBangGac() {
        Click();
        banggac[0].GetComponent<Animator>().enabled = false;
        SpriteRenderer sp = banggac[0].GetComponent<SpriteRenderer>();
        sp.sortingOrder = sp.sortingOrder + 5;
        muitenhuongdan.SetActive(true);
    }

    /// <summary>
    /// Return after a miss: the collider stays off during the 0.3 s slide home, so the item can't
    /// be grabbed mid-flight. The sorting order, Animator and collider are restored only after the
    /// slide.
    /// </summary>
    public IEnumerator MoveBackBangGac() {
        sound.MoveItem();
        muitenhuongdan.SetActive(false);
        banggac[0].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(banggac[0].gameObject, banggac[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        SpriteRenderer sp = banggac[0].GetComponent<SpriteRenderer>();
        sp.sortingOrder = sp.sortingOrder - 5;
        banggac[0].GetComponent<Animator>().enabled = true;
        banggac[0].GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Success for banggac: after reaching banggacPos[0], the item walks through banggacPos[1..] in
    /// 0.5 s hops, copying each point's rotation and sorting order, so every point needs a
    /// SpriteRenderer. A sound plays on odd points, for example on 1, 3 and 5 for a seven-point
    /// path.
    /// </summary>
    public IEnumerator BangVetThuong() {
        muitenhuongdan.SetActive(false);
        ytuong[0].GetComponent<Animator>().enabled = false;
        iTween.ScaleTo(ytuong[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
        banggac[0].GetComponent<BoxCollider2D>().enabled = false;
        sound.ZoomIn();
        iTween.MoveTo(banggac[0].gameObject, iTween.Hash("position", banggacPos[0].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        for (int i = 1; i < banggacPos.Length; i++) {
            if (i%2 == 1) {
                sound.ThuocDo();
            }   
            iTween.MoveTo(banggac[0].gameObject, iTween.Hash("position", banggacPos[i].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(banggac[0].gameObject, iTween.Hash("rotation", banggacPos[i].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
            banggac[0].GetComponent<SpriteRenderer>().sortingOrder = banggacPos[i].GetComponent<SpriteRenderer>().sortingOrder;
            yield return new WaitForSeconds(0.5f);
        }
        // banggac[2] appears once the path is done, and the item then returns home with its
        // collider still off.
        banggac[2].SetActive(true);
        iTween.MoveTo(banggac[0].gameObject, iTween.Hash("position", banggac[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        GameObject eff = Instantiate(effect, Vector3.zero, Quaternion.identity);
        Destroy(eff, 2);
        sound.GirlKhenLamDung();
        bacsy.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1.5f);
        bacsy.GetComponent<Animator>().enabled = false;
        StartCoroutine(HienYTuong(1));

    }
    

    /// <summary>
    /// Same drag start as DragBangGac; MoveBackHuyetAp undoes the raise of 5.
    /// </summary>
    public void DragHuyetAp() {
        Click();
        huyetap[0].GetComponent<Animator>().enabled = false;
        SpriteRenderer sp = huyetap[0].GetComponent<SpriteRenderer>();
        sp.sortingOrder = sp.sortingOrder + 5;
        muitenhuongdan.SetActive(true);
    }

    public IEnumerator MoveBackHuyetAp() {
        sound.MoveItem();
        muitenhuongdan.SetActive(false);
        huyetap[0].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(huyetap[0].gameObject, huyetap[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        SpriteRenderer sp = huyetap[0].GetComponent<SpriteRenderer>();
        sp.sortingOrder = sp.sortingOrder - 5;
        huyetap[0].GetComponent<Animator>().enabled = true;
        huyetap[0].GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Success for huyetap takes about 7.5 s in all: a 1 s slide, 3 s for the triggered animation,
    /// 2 s with huyetap[5] shown and bacsy animating, then a 1 s slide out before round 2.
    /// </summary>
    public IEnumerator DoHuyetAp() {
        muitenhuongdan.SetActive(false);
        ytuong[0].GetComponent<Animator>().enabled = false;
        iTween.ScaleTo(ytuong[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
        huyetap[0].GetComponent<BoxCollider2D>().enabled = false;
        // The handheld cuff is hidden, and the separate cuff huyetap[2] slides to huyetap[3], does
        // the animation, then slides away to huyetap[4]. The dragged tool is never re-enabled.
        huyetap[0].GetComponent<SpriteRenderer>().enabled = false;
        sound.MoveItem();
        iTween.MoveTo(huyetap[2].gameObject, iTween.Hash("position", huyetap[3].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        huyetap[2].GetComponent<Animator>().SetTrigger("huyetap");
        yield return new WaitForSeconds(3);
        huyetap[5].SetActive(true);
        bacsy.GetComponent<Animator>().enabled = true;
        sound.GirlKhenLamDung();
        GameObject eff = Instantiate(effect, Vector3.zero, Quaternion.identity);
        Destroy(eff, 2);
        yield return new WaitForSeconds(2);
        bacsy.GetComponent<Animator>().enabled = false;
        sound.MoveItem();
        huyetap[5].SetActive(false);
        iTween.MoveTo(huyetap[2].gameObject, iTween.Hash("position", huyetap[4].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        StartCoroutine(HienYTuong(2));
    }

    /// <summary>
    /// Same drag start as DragBangGac, paired with MoveBackNhipTim.
    /// </summary>
    public void DragNhipTim() {
        Click();
        nhiptim[0].GetComponent<Animator>().enabled = false;
        SpriteRenderer sp = nhiptim[0].GetComponent<SpriteRenderer>();
        sp.sortingOrder = sp.sortingOrder + 5;
        muitenhuongdan.SetActive(true);
    }

    public IEnumerator MoveBackNhipTim() {
        sound.MoveItem();
        muitenhuongdan.SetActive(false);
        nhiptim[0].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(nhiptim[0].gameObject, nhiptim[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        SpriteRenderer sp = nhiptim[0].GetComponent<SpriteRenderer>();
        sp.sortingOrder = sp.sortingOrder - 5;
        nhiptim[0].GetComponent<Animator>().enabled = true;
        nhiptim[0].GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Success for nhiptim: two helpers move together, nhiptim[2] to [3] and nhiptim[5] to [6], run
    /// their own triggers for 4 s, then leave to [4] and [7], so the array needs eight entries. The
    /// dragged item's sprite and collider stay off afterwards.
    /// </summary>
    public IEnumerator DoNhipTim() {
        muitenhuongdan.SetActive(false);
        sound.MoveItem();
        ytuong[0].GetComponent<Animator>().enabled = false;
        nhiptim[0].GetComponent<BoxCollider2D>().enabled = false;
        nhiptim[0].GetComponent<SpriteRenderer>().enabled = false;
        iTween.ScaleTo(ytuong[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(nhiptim[2].gameObject, iTween.Hash("position", nhiptim[3].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(nhiptim[5].gameObject, iTween.Hash("position", nhiptim[6].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        nhiptim[2].GetComponent<Animator>().SetTrigger("dientim");
        nhiptim[5].GetComponent<Animator>().SetTrigger("nhiptim");
        yield return new WaitForSeconds(4);
        GameObject eff = Instantiate(effect, Vector3.zero, Quaternion.identity);
        Destroy(eff, 2);
        sound.MoveItem();
        iTween.MoveTo(nhiptim[2].gameObject, iTween.Hash("position", nhiptim[4].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(nhiptim[5].gameObject, iTween.Hash("position", nhiptim[7].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        bacsy.GetComponent<Animator>().enabled = true;
        sound.GirlKhenLamDung();
        yield return new WaitForSeconds(1.5f);
        bacsy.GetComponent<Animator>().enabled = false;
        StartCoroutine(HienYTuong(3));
    }

    public void DragNhietKe() {
        Click();
        nhietke[0].GetComponent<Animator>().enabled = false;
        SpriteRenderer sp = nhietke[0].GetComponent<SpriteRenderer>();
        sp.sortingOrder = sp.sortingOrder + 5;
        muitenhuongdan.SetActive(true);
    }

    public IEnumerator MoveBackNhietKe() {
        sound.MoveItem();
        muitenhuongdan.SetActive(false);
        nhietke[0].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(nhietke[0].gameObject, nhietke[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        SpriteRenderer sp = nhietke[0].GetComponent<SpriteRenderer>();
        sp.sortingOrder = sp.sortingOrder - 5;
        nhietke[0].GetComponent<Animator>().enabled = true;
        nhietke[0].GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Success for nhietke: the item slides onto nhietke[2] and then hides while nhietke[2] is
    /// shown for 2 s, with evan's Animator paused. Afterwards nhietke[3] stays active, and the item
    /// reappears and returns home at scale 0.6 with its collider still off.
    /// </summary>
    public IEnumerator DoNhietDo() {
        muitenhuongdan.SetActive(false);
        ytuong[0].GetComponent<Animator>().enabled = false;
        iTween.ScaleTo(ytuong[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
        nhietke[0].GetComponent<BoxCollider2D>().enabled = false;
        sound.ZoomIn();
        iTween.MoveTo(nhietke[0].gameObject, iTween.Hash("position", nhietke[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(nhietke[0].gameObject, iTween.Hash("scale", nhietke[2].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        nhietke[0].GetComponent<SpriteRenderer>().enabled = false;
        nhietke[2].SetActive(true);
        sound.SuccessOne();
        evan.GetComponent<Animator>().enabled = false;
        yield return new WaitForSeconds(2);
        GameObject eff = Instantiate(effect, Vector3.zero, Quaternion.identity);
        Destroy(eff, 2);
        nhietke[3].SetActive(true);
        evan.GetComponent<Animator>().enabled = true;
        nhietke[2].SetActive(false);
        nhietke[0].GetComponent<SpriteRenderer>().enabled = true;
        sound.MoveItem();
        iTween.MoveTo(nhietke[0].gameObject, iTween.Hash("position", nhietke[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(nhietke[0].gameObject, iTween.Hash("scale", new Vector3(0.6f,0.6f,0.6f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        bacsy.GetComponent<Animator>().enabled = true;
        sound.GirlKhenLamDung();
        yield return new WaitForSeconds(1.5f);
        bacsy.GetComponent<Animator>().enabled = false;
        StartCoroutine(HienYTuong(4));
        // Waits a little past HienYTuong(4), whose icon shuffle and bubble take 1 second before it
        // enables the collider on the towel icon. Then the input moves from khanmat[0] to the drag
        // copy khanmat[2].
        yield return new WaitForSeconds(1.1f);
        khanmat[0].GetComponent<BoxCollider2D>().enabled = false;
        khanmat[2].GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Unlike the other items, khanmat swaps sprites: khanmat[0] stays in place but hidden while
    /// the drag copy khanmat[2] becomes visible, and no sorting order is changed.
    /// </summary>
    public void DragKhan() {
        Click();
        khanmat[0].GetComponent<Animator>().enabled = false;
        khanmat[0].GetComponent<SpriteRenderer>().enabled = false;
        khanmat[2].GetComponent<SpriteRenderer>().enabled = true;
        muitenhuongdan.SetActive(true);
    }

    /// <summary>
    /// Slides the copy to khanmat[1] and then swaps visibility back. khanmat[0]'s collider stays
    /// off, so the copy remains the only thing that can be grabbed.
    /// </summary>
    public IEnumerator MoveBacKhanMat() {
        sound.MoveItem();
        muitenhuongdan.SetActive(false);
        khanmat[2].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(khanmat[2].gameObject, khanmat[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        khanmat[0].GetComponent<SpriteRenderer>().enabled = true;
        khanmat[2].GetComponent<SpriteRenderer>().enabled = false;
        khanmat[0].GetComponent<Animator>().enabled = true;
        khanmat[2].GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Success for khanmat: it sends the copy home and swaps sprites the same way MoveBacKhanMat
    /// does, but waits 0.5 s for the 0.3 s slide. khanmat[0]'s Animator stays off before round 5.
    /// </summary>
    public IEnumerator LauMat() {
        muitenhuongdan.SetActive(false);
        ytuong[0].GetComponent<Animator>().enabled = false;
        iTween.ScaleTo(ytuong[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
        sound.MoveItem();
        iTween.MoveTo(khanmat[2].gameObject, khanmat[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.5f);
        khanmat[0].GetComponent<SpriteRenderer>().enabled = true;
        khanmat[2].GetComponent<SpriteRenderer>().enabled = false;
        bacsy.GetComponent<Animator>().enabled = true;
        sound.GirlKhenLamDung();
        yield return new WaitForSeconds(1.5f);
        bacsy.GetComponent<Animator>().enabled = false;
        StartCoroutine(HienYTuong(5));
    }

    public void DragChuomDa() {
        Click();
        chuomda[0].GetComponent<Animator>().enabled = false;
        SpriteRenderer sp = chuomda[0].GetComponent<SpriteRenderer>();
        sp.sortingOrder = sp.sortingOrder + 5;
        muitenhuongdan.SetActive(true);
    }

    public IEnumerator MoveBackChuomDa() {
        sound.MoveItem();
        muitenhuongdan.SetActive(false);
        chuomda[0].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(chuomda[0].gameObject, chuomda[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        SpriteRenderer sp = chuomda[0].GetComponent<SpriteRenderer>();
        sp.sortingOrder = sp.sortingOrder - 5;
        chuomda[0].GetComponent<Animator>().enabled = true;
        chuomda[0].GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Success for chuomda runs like DoNhietDo, but chuomda[2] stays shown and the dragged item
    /// stays hidden; round 6 follows.
    /// </summary>
    public IEnumerator ChuomDa() {
        muitenhuongdan.SetActive(false);
        ytuong[0].GetComponent<Animator>().enabled = false;
        iTween.ScaleTo(ytuong[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
        chuomda[0].GetComponent<BoxCollider2D>().enabled = false;
        sound.ZoomIn();
        iTween.MoveTo(chuomda[0].gameObject, iTween.Hash("position", chuomda[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(chuomda[0].gameObject, iTween.Hash("scale", chuomda[2].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        chuomda[0].GetComponent<SpriteRenderer>().enabled = false;
        chuomda[2].SetActive(true);
        sound.SuccessOne();
        yield return new WaitForSeconds(2);
        GameObject eff = Instantiate(effect, Vector3.zero, Quaternion.identity);
        Destroy(eff, 2);
         yield return new WaitForSeconds(0.5f);
        bacsy.GetComponent<Animator>().enabled = true;
        sound.GirlKhenLamDung();
        yield return new WaitForSeconds(1.5f);
        bacsy.GetComponent<Animator>().enabled = false;
        StartCoroutine(HienYTuong(6));
    }

    /// <summary>
    /// Opens the PhaChe popup: background is activated, uiRight is hidden and popupPhache[0]
    /// bounces to scale 100. Its colliders on popupPhache[1..] open only after 1 s. binhnuoc[0]
    /// then takes binhnuoc[1]'s place, and the marker is deactivated, though its position is still
    /// read later.
    /// </summary>
    public IEnumerator DragPhaChe() {
        Click();
        ytuong[0].GetComponent<Animator>().enabled = false;
        iTween.ScaleTo(ytuong[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
        background.SetActive(true);
        uiRight.SetActive(false);
        iTween.ScaleTo(popupPhache[0].gameObject, iTween.Hash("scale", new Vector3(100,100,100), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(1);
        for (int i = 1; i < popupPhache.Length; i++) {
            popupPhache[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        binhnuoc[0].transform.position = binhnuoc[1].transform.position;
        binhnuoc[0].SetActive(true);
        binhnuoc[1].SetActive(false);
    }
    /// <summary>
    /// Closes input on popupPhache[1] to [5] only, a fixed range, so the popup needs at least six
    /// entries. binhnuoc[0] moves to [2] over 1 s, runs its trigger for 3 s, and then nuoc takes
    /// brightColor and binhnuoc[3] appears. One second later binhnuoc[0] returns to binhnuoc[1],
    /// and its BinhNuocLv5 component is enabled.
    /// </summary>
    public IEnumerator PhaCheDone() {
        for (int i = 1; i < 6; i++) {
            popupPhache[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        yield return new WaitForSeconds(1);
        sound.ZoomOut();
        iTween.MoveTo(binhnuoc[0].gameObject, iTween.Hash("position", binhnuoc[2].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        binhnuoc[0].GetComponent<Animator>().SetTrigger("lacbinh");
        yield return new WaitForSeconds(3f);
        nuoc.GetComponent<Image>().color = brightColor;
        binhnuoc[3].SetActive(true);
        sound.SuccessOne();
        yield return new WaitForSeconds(1f);
        sound.ZoomIn();
        iTween.MoveTo(binhnuoc[0].gameObject, iTween.Hash("position", binhnuoc[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        muitenhuongdan.SetActive(true);
        binhnuoc[0].GetComponent<BinhNuocLv5>().enabled = true;
    }

    /// <summary>
    /// The arrow is moved onto lynuoc[0], so it marks the drop target while the item is held.
    /// </summary>
    public void DragBinhNuoc() {
        Click();
        muitenhuongdan.transform.position = lynuoc[0].transform.position;
        muitenhuongdan.SetActive(true);
    }

    /// <summary>
    /// After a miss, the arrow goes back over binhnuoc[1], the place the drag starts from again.
    /// </summary>
    public IEnumerator MoveBackBinhNuoc() {
        sound.MoveItem();
        muitenhuongdan.SetActive(false);
        binhnuoc[0].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(binhnuoc[0].gameObject, binhnuoc[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        muitenhuongdan.SetActive(true);
        muitenhuongdan.transform.position = binhnuoc[1].transform.position;
        binhnuoc[0].GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Final scripted run after a pour: 0.5 s move and 0.5 s tilt to binhnuoc[4], 2.5 s of pouring
    /// with DayNuoc running alongside, and a 1 s return. Then lynuoc[1] replaces lynuoc[0] and
    /// lynuoc[5] replaces lynuoc[4] as the popup shrinks away.
    /// </summary>
    public IEnumerator RotNuoc() {
        sound.ZoomIn();
        binhnuoc[0].GetComponent<Animator>().enabled = false;
        iTween.MoveTo(binhnuoc[0].gameObject, iTween.Hash("position", binhnuoc[4].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.RotateTo(binhnuoc[0].gameObject, iTween.Hash("rotation", binhnuoc[4].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        binhnuoc[5].SetActive(true);
        // DayNuoc is not awaited; this coroutine moves on after its own 2.5 s wait, whatever the
        // fills have reached.
        StartCoroutine(DayNuoc());
        yield return new WaitForSeconds(2.5f);
        binhnuoc[5].SetActive(false);
        sound.MoveItem();
        iTween.MoveTo(binhnuoc[0].gameObject, iTween.Hash("position", binhnuoc[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(binhnuoc[0].gameObject, iTween.Hash("rotation", binhnuoc[1].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        lynuoc[0].SetActive(false);
        lynuoc[1].SetActive(true);
        lynuoc[4].SetActive(false);
        lynuoc[5].SetActive(true);
        background.SetActive(false);
        iTween.ScaleTo(popupPhache[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1);
        // The glass travels to lynuoc[2] and tilts to its rotation while evan plays cuoi. UongNuoc
        // then drains nuoc1 while lynuoc[3] is shown for 2.5 s.
        iTween.MoveTo(lynuoc[1].gameObject, iTween.Hash("position", lynuoc[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        iTween.RotateTo(lynuoc[1].gameObject, iTween.Hash("rotation", lynuoc[2].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
        evan.GetComponent<Animator>().SetTrigger("cuoi");
        yield return new WaitForSeconds(0.5f);
        evan.GetComponent<Animator>().enabled = false;
        lynuoc[3].SetActive(true);
        StartCoroutine(UongNuoc());
        yield return new WaitForSeconds(2.5f);
        lynuoc[3].SetActive(false);
        lynuoc[1].SetActive(false);
        evan.GetComponent<Animator>().enabled = true;
        evan.GetComponent<Animator>().SetTrigger("cuoi");
        sound.GirlKhenLamDung();
        yield return new WaitForSeconds(2);
        // Ending: chan[0] slides to chan[1], effectDone and background show, CheckList.Stick(6)
        // starts, and FinishLevel.FinishDone follows 4 s later.
        iTween.MoveTo(chan[0].gameObject, iTween.Hash("position", chan[1].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2);
        effectDone.SetActive(true);
        PlayerPrefs.SetInt("level6", 6);
        background.SetActive(true);
        StartCoroutine(checkList.Stick(6));
        yield return new WaitForSeconds(4);
        StartCoroutine(finishLevel.FinishDone());
    }

    /// <summary>
    /// Moves fill from nuoc to nuoc2: each pass adds half the frame time to time and shifts the
    /// same amount between the two fills, so a full fill of 1 is used up by the time time reaches
    /// 1. At 60 fps a pass adds about 0.0083, so time reaches 2 after roughly 240 passes.
    /// </summary>
    public IEnumerator DayNuoc() {
        while (time < 2) {
            time += Time.deltaTime / 2;
            nuoc.fillAmount -= Time.deltaTime / 2;
            nuoc2.fillAmount += Time.deltaTime / 2;
            yield return new WaitForSeconds(Time.deltaTime);
            if (time > 2) {
                break;
            }
        }
    }

    /// <summary>
    /// Drains nuoc1 at the same half rate as DayNuoc, but on its own counter time1, so the two
    /// loops never share progress.
    /// </summary>
    public IEnumerator UongNuoc() {
        while (time1 < 2) {
            time1 += Time.deltaTime / 2;
            nuoc1.fillAmount -= Time.deltaTime/2;
            yield return new WaitForSeconds(Time.deltaTime);

        }
    }
}
