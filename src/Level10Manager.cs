/*
 * Runs one level as a fixed chain of steps. Start plays an intro, and from then on each step turns
 * on the colliders and animators of the next object the player may touch. Each handler turns off
 * its own collider and unlocks the following step. The steps are: wipe with khan[0], choose
 * toppings in a pizza popup, drop the three randomly chosen hoaqua into the blender, close it with
 * nap, switch it on and pour, then feed miengPizza slices and cocnuoc cups to the characters in an
 * order set by countPizza and countNuoc. The guide markers tayhuongdan and muitenhuongdan are
 * shared by all steps and are moved onto whatever should be touched next. The drag, drop and
 * move-back methods are public and nothing in this class calls them, so the input handlers must
 * call them in step order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Most GameObject and Image fields are public and assigned in the Inspector. The index meaning of
/// each array is fixed only by how the methods below use it.
/// </summary>
public class Level10Manager : MonoBehaviour
{
    /// <summary>
    /// Both references are looked up once in Start. If the scene has no FinishLevel,
    /// FindObjectOfType returns null and Start fails when it sets countThaoTac.
    /// </summary>
    FinishLevel finishLevel;
    CheckList checkList;

    /// <summary>
    /// Start replaces any Inspector value here with the SoundManager found in the scene.
    /// </summary>
    public SoundManager sound;

    /// <summary>
    /// Methods move tayhuongdan and muitenhuongdan onto the next object to touch and turn them on
    /// or off. background is turned on behind each popup.
    /// </summary>
    public GameObject background, tayhuongdan, muitenhuongdan, soundOff, soundOn;
    public GameObject lucy, sophie, evan, jonas;
    /// <summary>
    /// effect is spawned at a position and destroyed after 1–2 s, clickEffect is spawned by Click,
    /// and effectDone is turned on once at the very end.
    /// </summary>
    public GameObject effect, effectDone, clickEffect;
    /// <summary>
    /// khan[0] is the draggable copy and khan[1] is the resting sprite and home point. LauMat moves
    /// khan[1] to khan[2]. The khanPos objects are shown only while khan[0] is being dragged.
    /// </summary>
    public GameObject[] khan, khanPos;
    /// <summary>
    /// In each array, index 0 is the bubble container that gets scaled and animated. Indices 1 and
    /// up are alternative contents, and the *Mean coroutines show exactly one of them.
    /// </summary>
    public GameObject[] jonasMean, lucyMean, sophieMean, evanMean;
    /// <summary>
    /// miengPizza[i] pairs with miengPizzaPos[i], which is its home point. iconNguyenLieu indices
    /// 0, 1 and 2 open the phugia, thit and rau groups in ChangeNguyenLieu.
    /// </summary>
    public GameObject[] pizza, popupPizza, uiPizza, iconNguyenLieu, miengPizza, miengPizzaPos;
    /// <summary>
    /// Each icon* array holds the buttons for one group. rau, phugia and thit hold the choices, and
    /// Change* keeps one of them visible per group.
    /// </summary>
    public GameObject[] iconRau, rau, iconPhugia, phugia, iconThit, thit;
    /// <summary>
    /// Indices used for cocxay: 0 is the draggable jug, 1 is its home, 2 and 3 are shown during
    /// blending and pouring, 4 is the drop marker, 5 is the pour pose and 6 is shown on open.
    /// hoaquaMix is indexed by fruit index, so it needs 6 entries. nap[0] is the draggable lid, 1
    /// its home, 2 a midpoint and 3 its seated sprite and point.
    /// </summary>
    public GameObject[] popupPhaChe, cocxay, hoaquaMix, hoaquaMixPos, hoaqua, hoaquaPos, nap;
    /// <summary>
    /// For a cup index c from 0 to 2, cocnuoc[c+3] is its drinking point and cocnuoc[c+6] its home,
    /// so the array needs at least 9 entries. By which coroutine enables them, mieng 0, 1, 2 and 3
    /// are the drop targets for Sophie, Lucy, Evan and Jonas.
    /// </summary>
    public GameObject[] cocnuoc, mieng;
    /// <summary>
    /// Set by the Change* methods so that a burst of taps spawns at most one effect per second.
    /// Invoke("CheckChange") clears it.
    /// </summary>
    bool checkChange;
    public Image nuocmayxay, nuoccoc, nuocSophie, nuocLucy, nuocEvan;

    public Color brightColor, darkColor;
    /// <summary>
    /// Holds the same three values as slot1, slot2 and slot3. RandomMix replaces it with a new
    /// array on every call.
    /// </summary>
    public int[] slot;
    /// <summary>
    /// Three distinct fruit indices from 0 to 5, chosen when the blender opens. XepHoaQua and
    /// PowerOn test against them.
    /// </summary>
    int slot1, slot2, slot3;
    /// <summary>
    /// Counts correct fruits dropped in the blender. The lid step opens when it reaches 3.
    /// </summary>
    int countHoaQua = 0;
    /// <summary>
    /// Number of slices eaten. It selects which character eats next in AnPizza.
    /// </summary>
    int countPizza = 0;
    /// <summary>
    /// Number of cups drunk. It selects the drinker in UongNuoc, and the third cup finishes the
    /// level.
    /// </summary>
    int countNuoc = 0;

    /// <summary>
    /// Runs the setup in order: sound icon state, scene lookups, stored values, then the intro
    /// coroutines. sound has to be found before either coroutine starts, because both use it.
    /// </summary>
    void Start()
    {
        // The sound icons come only from the static flag. This runs before sound is looked up, so
        // it does not depend on that lookup.
        if (SoundManager.checkSoundOff == false)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        else
        {
            if (SoundManager.checkSoundOff == true)
            {
                soundOff.SetActive(true);
                soundOn.SetActive(false);
            }
        }
        sound = FindObjectOfType<SoundManager>();
        finishLevel = FindObjectOfType<FinishLevel>();
        checkList = FindObjectOfType<CheckList>();

        // These PlayerPrefs values are written on every level start.
        PlayerPrefs.SetInt("nowplay", 10);
        PlayerPrefs.SetInt("LoadLoad", 2);
        // Set before any step runs, so FinishLevel sees this count for the whole level.
        finishLevel.countThaoTac = 10;

        // ChoLau runs at the same time as the intro instead of before it.
        StartCoroutine(sound.ChoLau());
        StartCoroutine(PopupNoi());
    }
    /// <summary>
    /// Intro: after 0.5 s Jonas talks with animator state 1 for 6 s, then returns to state 0. Only
    /// then do tayhuongdan and khan[0] unlock, so the first input becomes possible about 6.5 s
    /// after load.
    /// </summary>
    IEnumerator PopupNoi()
    {
        yield return new WaitForSeconds(0.5f);
        sound.JonasTalkLv10();
        jonas.GetComponent<Animator>().SetInteger("state", 1);
        yield return new WaitForSeconds(6f);
        jonas.GetComponent<Animator>().SetInteger("state", 0);

        tayhuongdan.transform.position = khan[1].transform.position;
        tayhuongdan.SetActive(true);
        khan[0].GetComponent<CircleCollider2D>().enabled = true;
    }
    /// <summary>
    /// Converts the mouse position to a world point at depth 20 from the camera and spawns
    /// clickEffect there for 1 s. Most handlers call it first.
    /// </summary>
    public void Click()
    {
        Vector3 pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 posClick = Camera.main.ScreenToWorldPoint(pos);
        GameObject click = Instantiate(clickEffect, posClick, Quaternion.identity) as GameObject;
        Destroy(click, 1);
    }
    /// <summary>
    /// Swaps sprites so the draggable khan[0] is visible in place of khan[1], and shows every
    /// khanPos target while the drag lasts.
    /// </summary>
    public void DragKhan()
    {
        Click();
        tayhuongdan.SetActive(false);
        khan[0].GetComponent<SpriteRenderer>().enabled = true;
        khan[1].GetComponent<SpriteRenderer>().enabled = false;
        for (int i = 0; i < khanPos.Length; i++)
        {
            khanPos[i].SetActive(true);
        }
    }
    /// <summary>
    /// A drop that misses: the collider stays off for the 0.3 s tween so khan[0] can't be grabbed
    /// mid-flight. Then the sprites swap back and the step re-arms. tayhuongdan is still placed at
    /// khan[1], so showing it again points at the right spot.
    /// </summary>
    public IEnumerator MoveBackKhan()
    {
        sound.MoveItem();
        khan[0].GetComponent<CircleCollider2D>().enabled = false;
        for (int i = 0; i < khanPos.Length; i++)
        {
            khanPos[i].SetActive(false);
        }
        iTween.MoveTo(khan[0].gameObject, khan[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);

        khan[0].GetComponent<SpriteRenderer>().enabled = false;
        khan[1].GetComponent<SpriteRenderer>().enabled = true;

        tayhuongdan.SetActive(true);
        khan[0].GetComponent<CircleCollider2D>().enabled = true;
    }
    /// <summary>
    /// A drop that hits: khan[0] returns home and its collider stays off, so the wipe can't be
    /// repeated. The 0.5 s wait covers the 0.3 s return tween.
    /// </summary>
    public IEnumerator LauMat()
    {
        sound.MoveItem();
        khan[0].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(khan[0].gameObject, khan[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.5f);

        lucy.GetComponent<Animator>().SetTrigger("cuoi");
        sophie.GetComponent<Animator>().SetTrigger("cuoi");
        evan.GetComponent<Animator>().SetTrigger("cuoi");
        sound.BoyKhenLamDung();

        // khan[1] is moved to khan[2] while its sprite is turned back on, so the resting cloth
        // ends up at the new point.
        iTween.MoveTo(khan[1].gameObject, iTween.Hash("position", khan[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        khan[0].GetComponent<SpriteRenderer>().enabled = false;
        khan[1].GetComponent<SpriteRenderer>().enabled = true;

		yield return new WaitForSeconds(1f);
		// The Jonas bubble takes 0.5 s to scale up. Pizza unlocks right after that, so the request
		// is visible before the player can act.
		StartCoroutine(JonasMean(1));
		yield return new WaitForSeconds(0.5f);
		muitenhuongdan.transform.position = pizza[0].transform.position;
		muitenhuongdan.SetActive(true);
		pizza[0].GetComponent<Animator> ().enabled = true;
		pizza[0].GetComponent<CircleCollider2D> ().enabled = true;
    }
    /// <summary>
    /// Opens the pizza popup: the bubble animator stops at once and the bubble is scaled to zero
    /// after the 0.5 s popup tween. uiPizza[0] then slides to uiPizza[1], and only after both
    /// tweens do the ingredient tabs accept taps.
    /// </summary>
    public IEnumerator OpenPizza()
    {
        Click();
        sound.ZoomOut();
        jonasMean[0].GetComponent<Animator>().enabled = false;
        muitenhuongdan.SetActive(false);
        pizza[0].GetComponent<CircleCollider2D>().enabled = false;
        pizza[0].GetComponent<Animator>().enabled = false;
        background.SetActive(true);

        iTween.ScaleTo(popupPizza[0].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.5f);
        jonasMean[0].transform.localScale = new Vector3(0f, 0f, 0f);
        sound.MoveItem();
        iTween.MoveTo(uiPizza[0].gameObject, iTween.Hash("position", uiPizza[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < iconNguyenLieu.Length; i++)
        {
            iconNguyenLieu[i].GetComponent<CircleCollider2D>().enabled = true;
            iconNguyenLieu[i].GetComponent<Animator>().enabled = true;
        }
    }
    /// <summary>
    /// Opens ingredient group count: 0 is phugia, 1 is thit, 2 is rau. All tabs are locked and all
    /// three groups hidden first, so a tap can't start a second reveal while the first is still
    /// running.
    /// </summary>
    public IEnumerator ChangeNguyenLieu(int count)
    {
        Click();
        // Shown on the first tab choice. ExitPizza later turns off its collider.
        popupPizza[1].SetActive(true);
        for (int i = 0; i < iconNguyenLieu.Length; i++)
        {
            iconNguyenLieu[i].GetComponent<Animator>().enabled = false;
            iconNguyenLieu[i].GetComponent<CircleCollider2D>().enabled = false;
        }
        for (int i = 0; i < iconPhugia.Length; i++)
        {
            iconPhugia[i].SetActive(false);
            iconPhugia[i].GetComponent<CircleCollider2D>().enabled = false;
            iconPhugia[i].GetComponent<Animator>().enabled = false;
        }

        for (int i = 0; i < iconRau.Length; i++)
        {
            iconRau[i].SetActive(false);
            iconRau[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRau[i].GetComponent<Animator>().enabled = false;
        }

        for (int i = 0; i < iconThit.Length; i++)
        {
            iconThit[i].SetActive(false);
            iconThit[i].GetComponent<CircleCollider2D>().enabled = false;
            iconThit[i].GetComponent<Animator>().enabled = false;
        }
   
        // The chosen group appears one icon every 0.2 s, so 4 icons take 0.8 s. Its buttons become
        // tappable only after the last one is shown.
        if (count == 0)
        {
            for (int i = 0; i < iconPhugia.Length; i++)
            {
                iconPhugia[i].SetActive(true);
                yield return new WaitForSeconds(0.2f);
            }
            sound.SuccessOne();
            for (int i = 0; i < iconPhugia.Length; i++)
            {
                iconPhugia[i].GetComponent<CircleCollider2D>().enabled = true;
                iconPhugia[i].GetComponent<Animator>().enabled = true;
            }
        }
        else if (count == 1)
        {
            for (int i = 0; i < iconThit.Length; i++)
            {
                iconThit[i].SetActive(true);
                yield return new WaitForSeconds(0.2f);
            }
            sound.SuccessOne();
            for (int i = 0; i < iconThit.Length; i++)
            {
                iconThit[i].GetComponent<CircleCollider2D>().enabled = true;
                iconThit[i].GetComponent<Animator>().enabled = true;
            }
        }
        else if (count == 2)
        {
            for (int i = 0; i < iconRau.Length; i++)
            {
                iconRau[i].SetActive(true);
                yield return new WaitForSeconds(0.2f);
            }
            sound.SuccessOne();
            for (int i = 0; i < iconThit.Length; i++)
            {
                iconRau[i].GetComponent<CircleCollider2D>().enabled = true;
                iconRau[i].GetComponent<Animator>().enabled = true;
            }
        }
        // The open tab's collider is left off so it can't be reopened, but its animator runs
        // again. Every other tab is re-enabled. count must index iConNguyenLieu; a value outside
        // 0–2 that is still in range shows no group.
        iconNguyenLieu[count].GetComponent<Animator>().enabled = true;
        for (int i= 0; i < iconNguyenLieu.Length; i++)
        {
            if( i != count)
            {
                iconNguyenLieu[i].GetComponent<CircleCollider2D>().enabled = true;
            }
        }
    }
    /// <summary>
    /// Keeps exactly one rau visible. The effect is gated by checkChange: with taps 0.4 s apart,
    /// both taps swap the sprite but only the first spawns an effect, and the gate reopens 1 s
    /// after the first.
    /// </summary>
    public void ChangeRau(int count)
    {
        Click();
        for (int i = 0; i < rau.Length; i++)
        {
            if (i != count)
            { 
                rau[i].SetActive(false);
            }
        }
        rau[count].SetActive(true);
        if (checkChange == false)
        {
            checkChange = true;
            GameObject eff = Instantiate(effect, rau[count].transform.position, Quaternion.identity) as GameObject;
            Destroy(eff, 1);
            Invoke("CheckChange", 1f);
        }
    }
    /// <summary>
    /// Same one-visible rule and one-effect-per-second gate as ChangeRau, applied to phugia.
    /// </summary>
    public void ChangePhuGia(int count)
    {
        Click();
        for (int i = 0; i < phugia.Length; i++)
        {
            if (i != count)
            {
                phugia[i].SetActive(false);
            }
        }
        phugia[count].SetActive(true);
        if (checkChange == false)
        {
            checkChange = true;
            GameObject eff = Instantiate(effect, phugia[count].transform.position, Quaternion.identity) as GameObject;
            Destroy(eff, 1);
            Invoke("CheckChange", 1f);
        }
    }
    /// <summary>
    /// Same one-visible rule and one-effect-per-second gate as ChangeRau, applied to thit.
    /// </summary>
    public void ChangeThit(int count)
    {
        Click();
        for (int i = 0; i < thit.Length; i++)
        {
            if (i != count)
            {
                thit[i].SetActive(false);
            }
        }
        thit[count].SetActive(true);
        if (checkChange == false)
        {
            checkChange = true;
            GameObject eff = Instantiate(effect, thit[count].transform.position, Quaternion.identity) as GameObject;
            Destroy(eff, 1);
            Invoke("CheckChange", 1f);
        }
    }
    /// <summary>
    /// Called only by name through Invoke, so renaming it breaks the reset without any compile
    /// error.
    /// </summary>
    public void CheckChange()
    {
        checkChange = false;
    }
    /// <summary>
    /// Closes the pizza popup: tabs and popupPizza[1] are locked and the popup scales to zero. Then
    /// pizza[1] and pizza[2] appear and uiPizza[0] slides to uiPizza[2]. The Jonas bubble comes up
    /// before the blender popupPhaChe[0] unlocks.
    /// </summary>
    public IEnumerator ExitPizza()
    {
        sound.ZoomIn();
        background.SetActive(false);
        for (int i = 0; i < iconNguyenLieu.Length; i++)
        {
            iconNguyenLieu[i].GetComponent<CircleCollider2D>().enabled = false;
        }
        popupPizza[1].GetComponent<CircleCollider2D>().enabled = false;
        iTween.ScaleTo(popupPizza[0].gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.5f);
        pizza[1].SetActive(true);
        pizza[2].SetActive(true);
        sound.MoveItem();
        iTween.MoveTo(uiPizza[0].gameObject, iTween.Hash("position", uiPizza[2].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        sound.ZoomOut();
        StartCoroutine(JonasMean(2));
        yield return new WaitForSeconds(0.5f);
        popupPhaChe[0].GetComponent<Animator>().enabled = true;
        popupPhaChe[0].GetComponent<CircleCollider2D>().enabled = true;
        muitenhuongdan.transform.position = popupPhaChe[0].transform.position;
        muitenhuongdan.SetActive(true);
    }
    /// <summary>
    /// Rejection sampling: three draws from 0 to 5 (Range's int maximum is exclusive) are repeated
    /// until all three differ. A round succeeds with chance 120/216, about 0.56, so it takes about
    /// 1.8 rounds on average. Example: draws 4, 4, 1 are rejected; draws 4, 0, 2 give slot {4, 0,
    /// 2}.
    /// </summary>
    public void RandomMix()
    {
        while (true)
        {
            slot1 = Random.Range(0, 6);
            slot2 = Random.Range(0, 6);
            slot3 = Random.Range(0, 6);
            if (slot1 != slot2 && slot2 != slot3 && slot3 != slot1)
            {
                slot = new int[] { slot1, slot2, slot3 };
                break;
            }
        }
    }
    /// <summary>
    /// Opens the blender popup and picks a fresh set of three fruits on each opening. The
    /// background goes to sorting order 70, which keeps it under fruit at 73 and 74 and under a
    /// dragged fruit at 80.
    /// </summary>
    public IEnumerator OpenPhaChe()
    {
        Click();
        sound.ZoomOut();
        RandomMix();
        jonasMean[0].GetComponent<Animator>().enabled = false;
        muitenhuongdan.SetActive(false);
        popupPhaChe[0].GetComponent<CircleCollider2D>().enabled = false;
        popupPhaChe[0].GetComponent<Animator>().enabled = false;

        background.SetActive(true);
        background.GetComponent<SpriteRenderer>().sortingOrder = 70;

        // This popup's open scale is 100 rather than 1.
        iTween.ScaleTo(popupPhaChe[1].gameObject, iTween.Hash("scale", new Vector3(100f, 100f, 100f), "time", 0.4f,"easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.5f);
        cocxay[0].transform.position = cocxay[1].transform.position;
        // The three hoaquaMix sprites chosen by fruit index are placed on the three hoaquaMixPos
        // slots, so they show which fruits the player must drop.
        hoaquaMix[slot1].transform.position = hoaquaMixPos[0].transform.position;
        hoaquaMix[slot2].transform.position = hoaquaMixPos[1].transform.position;
        hoaquaMix[slot3].transform.position = hoaquaMixPos[2].transform.position;
        jonasMean[0].transform.localScale = new Vector3(0f, 0f, 0f);
        yield return new WaitForSeconds(0.1f);
        hoaquaMix[slot1].SetActive(true);
        hoaquaMix[slot2].SetActive(true);
        hoaquaMix[slot3].SetActive(true);
        cocxay[1].GetComponent<SpriteRenderer>().enabled = false;
        cocxay[0].GetComponent<SpriteRenderer>().enabled = true;
        cocxay[6].SetActive(true);
        cocxay[0].GetComponent<BoxCollider2D>().enabled = true;
        // Every fruit is unlocked, including wrong ones. XepHoaQua sorts the right ones from the
        // wrong ones.
        for (int i = 0; i < hoaqua.Length; i++)
        {
            hoaqua[i].GetComponent<CircleCollider2D>().enabled = true;
            hoaqua[i].GetComponent<Animator>().enabled = true; 
        }
    }
    /// <summary>
    /// Raises the held fruit to sorting order 80 and locks every other fruit until a drop is
    /// resolved. The arrow moves to the jug.
    /// </summary>
    public void DragHoaQua(int count)
    {
        Click();
        for (int i = 0; i < hoaqua.Length; i++)
        {
            hoaqua[i].GetComponent<Animator>().enabled = false;
            if (i != count)
            {
                hoaqua[i].GetComponent<CircleCollider2D>().enabled = false;
            }
        }
        hoaqua[count].GetComponent<SpriteRenderer>().sortingOrder = 80;
        muitenhuongdan.transform.position = cocxay[0].transform.position;
        muitenhuongdan.SetActive(true);
    }
    /// <summary>
    /// Returns a wrongly dropped fruit home. Afterwards only fruits whose y is within 0.1 of their
    /// home point are re-enabled, so fruits already in the jug stay locked. Only y is compared.
    /// </summary>
    public IEnumerator MoveBackHoaQua(int count)
    {
        sound.MoveItem();
        muitenhuongdan.SetActive(false);
        hoaqua[count].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(hoaqua[count].gameObject, hoaquaPos[count].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        hoaqua[count].GetComponent<SpriteRenderer>().sortingOrder = 74;
        for (int i = 0; i < hoaqua.Length; i++)
        {

            if(Mathf.Abs(hoaqua[i].transform.position.y - hoaquaPos[i].transform.position.y) < 0.1)
            {
                hoaqua[i].GetComponent<CircleCollider2D>().enabled = true;
                hoaqua[i].GetComponent<Animator>().enabled = true;
            }
        }
    }
    /// <summary>
    /// A fruit not in slot1 to slot3 goes back home. Otherwise the count goes up at once, and the
    /// fruit shrinks to 0.5 over 1 s while it moves to nap[3] and then into the jug, 0.5 s per leg.
    /// </summary>
    public IEnumerator XepHoaQua(int count)
    {
        if (count != slot1 && count != slot2 && count != slot3)
        {
            StartCoroutine(MoveBackHoaQua(count));
        }
        else if(count == slot1 || count == slot2 || count == slot3)
        {
            hoaqua[count].GetComponent<CircleCollider2D>().enabled = false;
            countHoaQua++;
            iTween.ScaleTo(hoaqua[count].gameObject,iTween.Hash("scale", new Vector3(0.5f, 0.5f, 0.5f), "time",1, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(hoaqua[count].gameObject, iTween.Hash("position",nap[3].transform.position,"time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.RotateBy(hoaqua[count].gameObject, new Vector3(0f, 0f, 10f), 0.5f);
            sound.ZoomIn();
            yield return new WaitForSeconds(0.5f);
            hoaqua[count].GetComponent<SpriteRenderer>().sortingOrder = 74;
            iTween.MoveTo(hoaqua[count].gameObject,iTween.Hash("position",cocxay[1].transform.position,"time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.5f);
            sound.SuccessOne();
			// darkColor marks the matching request sprite as done.
			hoaquaMix[count].GetComponent<SpriteRenderer>().color = darkColor;
			// Until three fruits have landed, the fruits still at home are re-armed. The third one
			// opens the lid step instead.
			if (countHoaQua < 3)
			{
				for(int i = 0; i < hoaqua.Length; i++)
				{
					if(Mathf.Abs(hoaqua[i].transform.position.y - hoaquaPos[i].transform.position.y) < 0.1)
            		{
                		hoaqua[i].GetComponent<CircleCollider2D>().enabled = true;
                		hoaqua[i].GetComponent<Animator>().enabled = true;
            		}
				}
			}
			else if (countHoaQua == 3)
			{
				GameObject eff = Instantiate(effect, Vector3.zero, Quaternion.identity) as GameObject;
				Destroy(eff, 2f);
				muitenhuongdan.transform.position = nap[0].transform.position;
				muitenhuongdan.SetActive(true);
				nap[0].GetComponent<CircleCollider2D>().enabled = true;
				nap[0].GetComponent<Animator>().enabled = true;
			}
        }
    }
    /// <summary>
    /// The sorting order goes up by 5 while the lid is held. MoveBackNap or DayNap takes the 5 off
    /// again. The animator is off at this point, so the scale is forced back to 1 to drop whatever
    /// scale it had reached.
    /// </summary>
    public void DragNap()
    {
        Click();
        nap[0].GetComponent<SpriteRenderer>().sortingOrder += 5;
        nap[0].GetComponent<Animator>().enabled = false;
        nap[0].transform.localScale = new Vector3(1f, 1f, 1f);
        muitenhuongdan.SetActive(false);
    }
    /// <summary>
    /// The collider is off for the 0.3 s return, then the lid, its pulse and the arrow are
    /// restored.
    /// </summary>
    public IEnumerator MoveBackNap()
    {
        nap[0].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(nap[0].gameObject, nap[1].transform.position, 0.3f);
        sound.MoveItem();
        yield return new WaitForSeconds(0.3f);
        nap[0].GetComponent<SpriteRenderer>().sortingOrder -= 5;
        nap[0].GetComponent<CircleCollider2D>().enabled = true;
        nap[0].GetComponent<Animator>().enabled = true;

        muitenhuongdan.SetActive(true);
    }
    /// <summary>
    /// The lid travels to nap[2] and then to nap[3]. The sorting order drops between the two legs
    /// so the second leg draws lower. Then the moving sprite is hidden, the seated nap[3] is shown
    /// and the power button popupPhaChe[2] unlocks.
    /// </summary>
    public IEnumerator DayNap()
    {
        sound.ZoomIn();
        nap[0].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(nap[0].gameObject, iTween.Hash("position", nap[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        nap[0].GetComponent<SpriteRenderer>().sortingOrder -= 5;
        iTween.MoveTo(nap[0].gameObject, iTween.Hash("position", nap[3].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        sound.SuccessOne();
        nap[0].GetComponent<SpriteRenderer>().enabled = false;
        nap[3].SetActive(true);
        muitenhuongdan.transform.position = popupPhaChe[2].transform.position;
        popupPhaChe[2].GetComponent<CircleCollider2D>().enabled = true;
        muitenhuongdan.SetActive(true);
    }
    /// <summary>
    /// Blending: the chosen fruits are hidden, all fruits move to sorting order 73 and the button
    /// animates for 4.8 s. Then the seated lid swaps back to nap[0], which lifts through nap[2] to
    /// its home nap[1].
    /// </summary>
    public IEnumerator PowerOn()
    {
        Click();
        sound.MayXay();
        muitenhuongdan.SetActive(false);
        popupPhaChe[2].GetComponent<CircleCollider2D>().enabled = false;
        popupPhaChe[2].GetComponent<Animator>().enabled = true;
        hoaqua[slot1].SetActive(false);
        hoaqua[slot2].SetActive(false);
        hoaqua[slot3].SetActive(false);
        cocxay[2].SetActive(true);
        for (int i = 0; i < hoaqua.Length; i++)
        {
            hoaqua[i].GetComponent<SpriteRenderer>().sortingOrder = 73;
        }

        yield return new WaitForSeconds(4.8f);
        popupPhaChe[2].GetComponent<Animator>().enabled = false;
        GameObject eff = Instantiate(effect, cocxay[0].transform.position, Quaternion.identity) as GameObject;
        Destroy(eff, 2f);
        nap[3].SetActive(false);
        nap[0].GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(1f);

        sound.ZoomOut();
        iTween.MoveTo(nap[0].gameObject, iTween.Hash("position", nap[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(nap[0].gameObject, iTween.Hash("position", nap[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);

        muitenhuongdan.transform.position = cocxay[1].transform.position;
        muitenhuongdan.SetActive(true);
        // CocXayLv10 on the jug is enabled only after the lid is home, so the jug can't be moved
        // earlier.
        cocxay[0].GetComponent<CocXayLv10>().enabled = true;
    }
    /// <summary>
    /// While the jug is held, the arrow points at the pour target cocxay[4] instead of the jug's
    /// home.
    /// </summary>
    public void DragCocXay()
    {
        Click();
        muitenhuongdan.transform.position = cocxay[4].transform.position;
    }
    /// <summary>
    /// The BoxCollider2D is off during the 0.3 s return. Afterwards the arrow points at the jug
    /// again.
    /// </summary>
    public IEnumerator MoveBackCocXay()
    {
        sound.MoveItem();
        muitenhuongdan.SetActive(false);
        cocxay[0].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(cocxay[0].gameObject, cocxay[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        muitenhuongdan.SetActive(true);
        muitenhuongdan.transform.position = cocxay[1].transform.position;
        cocxay[0].GetComponent<BoxCollider2D>().enabled = true;
    }
    /// <summary>
    /// Pouring: the jug moves and rotates to cocxay[5]'s pose over 1 s, the two fills change for 3
    /// s, and then the jug returns to its home pose.
    /// </summary>
    public IEnumerator RotNuoc()
    {
        sound.ZoomIn();
        cocxay[0].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(cocxay[0].gameObject, iTween.Hash("position", cocxay[5].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(cocxay[0].gameObject, iTween.Hash("rotation", cocxay[5].transform.eulerAngles, "time", 1, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        cocxay[3].SetActive(true);
        // DayNuoc adds deltaTime/2 per step, so an empty nuoccoc fills in about 2 s. That fits
        // inside the 3 s wait, and Image keeps fillAmount within 0–1.
        StartCoroutine(DayNuoc());
        StartCoroutine(VoiNuoc());
        yield return new WaitForSeconds(3f);
        cocxay[3].SetActive(false);
        sound.ZoomIn();
        iTween.MoveTo(cocxay[0].gameObject, iTween.Hash("position", cocxay[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(cocxay[0].gameObject, iTween.Hash("rotation", cocxay[1].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        GameObject eff = Instantiate(effect, cocxay[4].transform.position, Quaternion.identity) as GameObject;
        Destroy(eff, 2f);
        yield return new WaitForSeconds(1f);
        sound.ZoomIn();
        background.SetActive(false);
        iTween.ScaleTo(popupPhaChe[1].gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.5f);
        // After the popup closes, every cup appears but none is tappable yet. Cups unlock one at a
        // time from AnPizza.
        for (int i = 0; i< cocnuoc.Length; i++)
        {
            cocnuoc[i].SetActive(true);
        }
        sound.SuccessOne();
        yield return new WaitForSeconds(2f);
        // The first request is Evan's, so the first slice must go to mieng[2].
        StartCoroutine(EvansMean(2));
        yield return new WaitForSeconds(0.5f);
        for (int i = 0; i < miengPizza.Length; i++)
        {
            miengPizza[i].GetComponent<CircleCollider2D>().enabled = true;
        }
    }
    /// <summary>
    /// The held slice is raised by 5 and every other slice is locked. MoveBackMiengPizza removes
    /// the 5 again.
    /// </summary>
    public void DragPizza(int count)
    {
        Click();
        miengPizza[count].GetComponent<SpriteRenderer>().sortingOrder += 5;
        for (int i=0; i< miengPizza.Length; i++)
        {
            if(i != count)
            {
                miengPizza[i].GetComponent<CircleCollider2D>().enabled = false;
            }
        }
    }
    /// <summary>
    /// Slices already eaten are no longer near their home y, so the 0.1 check re-enables only the
    /// slices still on the plate.
    /// </summary>
    public IEnumerator MoveBackMiengPizza(int count)
    {
        sound.MoveItem();
        miengPizza[count].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(miengPizza[count].gameObject, miengPizzaPos[count].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        miengPizza[count].GetComponent<SpriteRenderer>().sortingOrder -= 5;
        for (int i = 0; i < miengPizza.Length; i++)
        {
            if (Mathf.Abs(miengPizza[i].transform.position.y - miengPizzaPos[i].transform.position.y) < 0.1)
            {
                miengPizza[i].GetComponent<CircleCollider2D>().enabled = true;
            }
        }
    }
    /// <summary>
    /// The character who eats is chosen only by countPizza. The *Mean coroutines enable a single
    /// mieng, so the drop target matches. Traced order: Evan, Lucy, Sophie, then Lucy drinks, Jonas
    /// eats, Sophie drinks, Evan eats, Evan drinks. The plate needs at least five slices.
    /// </summary>
    public IEnumerator AnPizza(int count)
    {
        miengPizza[count].GetComponent<CircleCollider2D>().enabled = false;
        // Each branch but the last (countPizza 4) hides the current child's request bubble, raises
        // the next child's request, and only then increments countPizza, after the 1 s chew. A
        // second drop during that second would reuse the same branch.
        if (countPizza == 0)
        {
            evanMean[0].GetComponent<Animator>().enabled = false;
            iTween.ScaleTo(evanMean[0].gameObject, new Vector3(0, 0, 0), 0.3f);
            iTween.MoveTo(miengPizza[count].gameObject, iTween.Hash("position", mieng[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(miengPizza[count].gameObject, iTween.Hash("scale", new Vector3(0f,0f,0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            sound.ZoomIn();
            yield return new WaitForSeconds(0.5f);
            sound.Nhai();
            evan.GetComponent<Animator>().SetInteger("state", 2);
            StartCoroutine(LucyMean(2));
            yield return new WaitForSeconds(1f);
            countPizza++;
            evan.GetComponent<Animator>().SetInteger("state", 0);
            for (int i = 0; i < miengPizza.Length; i++)
            {
                if (Mathf.Abs(miengPizza[i].transform.position.y - miengPizzaPos[i].transform.position.y) < 0.1)
                {
                    miengPizza[i].GetComponent<CircleCollider2D>().enabled = true;
                }
            }
        }
        else if (countPizza == 1)
        {
            lucyMean[0].GetComponent<Animator>().enabled = false;
            iTween.ScaleTo(lucyMean[0].gameObject, new Vector3(0, 0, 0), 0.3f);
            iTween.MoveTo(miengPizza[count].gameObject, iTween.Hash("position", mieng[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(miengPizza[count].gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            sound.ZoomIn();
            yield return new WaitForSeconds(0.5f);
            sound.Nhai();
            lucy.GetComponent<Animator>().SetInteger("state", 2);
            StartCoroutine(SophieMean(2));
            yield return new WaitForSeconds(1f);
            countPizza++;
            lucy.GetComponent<Animator>().SetInteger("state", 0);
            for (int i = 0; i < miengPizza.Length; i++)
            {
                if (Mathf.Abs(miengPizza[i].transform.position.y - miengPizzaPos[i].transform.position.y) < 0.1)
                {
                    miengPizza[i].GetComponent<CircleCollider2D>().enabled = true;
                }
            }
        }
        else if (countPizza == 2)
        {
            sophieMean[0].GetComponent<Animator>().enabled = false;
            iTween.ScaleTo(sophieMean[0].gameObject, new Vector3(0, 0, 0), 0.3f);
            iTween.MoveTo(miengPizza[count].gameObject, iTween.Hash("position", mieng[0].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(miengPizza[count].gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            sound.ZoomIn();
            yield return new WaitForSeconds(0.5f);
            sound.Nhai();
            sophie.GetComponent<Animator>().SetInteger("state", 2);
            StartCoroutine(LucyMean(1));
            yield return new WaitForSeconds(1f);
            countPizza++;
            sophie.GetComponent<Animator>().SetInteger("state", 0);
            // Slices stay locked here. Only cocnuoc[1] opens, so the next step has to be the first
            // drink.
            cocnuoc[1].GetComponent<CircleCollider2D>().enabled = true;
        }
        else if (countPizza == 3)
        {
            jonasMean[0].GetComponent<Animator>().enabled = false;
            iTween.ScaleTo(jonasMean[0].gameObject, new Vector3(0, 0, 0), 0.3f);
            iTween.MoveTo(miengPizza[count].gameObject, iTween.Hash("position", mieng[3].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(miengPizza[count].gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            sound.ZoomIn();
            yield return new WaitForSeconds(0.5f);
            sound.Nhai();
            jonas.GetComponent<Animator>().SetInteger("state", 1);
            StartCoroutine(SophieMean(1));
            yield return new WaitForSeconds(1f);
            countPizza++;
            jonas.GetComponent<Animator>().SetInteger("state", 0);
            // Again only a cup, cocnuoc[0], opens. UongNuoc's second branch re-arms the slices
            // afterwards.
            cocnuoc[0].GetComponent<CircleCollider2D>().enabled = true;
        }
        else if (countPizza == 4)
        {
            evanMean[0].GetComponent<Animator>().enabled = false;
            iTween.ScaleTo(evanMean[0].gameObject, new Vector3(0, 0, 0), 0.3f);
            iTween.MoveTo(miengPizza[count].gameObject, iTween.Hash("position", mieng[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.ScaleTo(miengPizza[count].gameObject, iTween.Hash("scale", new Vector3(0f, 0f, 0f), "time", 0.5f, "easetype", iTween.EaseType.linear));
            sound.ZoomIn();
            yield return new WaitForSeconds(0.5f);
            sound.Nhai();
            evan.GetComponent<Animator>().SetInteger("state", 2);
            StartCoroutine(EvansMean(1));
            yield return new WaitForSeconds(1f);
            evan.GetComponent<Animator>().SetInteger("state", 0);
            // countPizza is not advanced on this last slice, and opening cocnuoc[2] leads to the
            // final drink.
            cocnuoc[2].GetComponent<CircleCollider2D>().enabled = true;
        }
    }
    /// <summary>
    /// Only shows click feedback. The cup's collider stays on for the drop.
    /// </summary>
    public void DragCocNuoc()
    {
        Click();
    }
    /// <summary>
    /// Returns cup count to its home at cocnuoc[count+6] over 0.3 s and re-enables its collider.
    /// </summary>
    public IEnumerator MoveBackCocNuoc(int count)
    {
        sound.MoveItem();
        cocnuoc[count].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(cocnuoc[count].gameObject, cocnuoc[count + 6].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        cocnuoc[count].GetComponent<CircleCollider2D>().enabled = true;
    }
    /// <summary>
    /// The drinker is chosen only by countNuoc. The cup moves to cocnuoc[count+3] in 1 s, its
    /// owner's fill drains for 2 s, then it returns home. Its collider is never re-enabled, so each
    /// cup is drunk once.
    /// </summary>
    public IEnumerator UongNuoc(int count)
    {
        cocnuoc[count].GetComponent<CircleCollider2D>().enabled = false;
        // First drink (Lucy): Jonas's request comes next and the remaining slices unlock.
        if (countNuoc == 0)
        {
            lucyMean[0].GetComponent<Animator>().enabled = false;
            iTween.ScaleTo(lucyMean[0].gameObject, new Vector3(0, 0, 0), 0.3f);
            sound.ZoomIn();
            iTween.MoveTo(cocnuoc[count].gameObject, iTween.Hash("position", cocnuoc[count + 3].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            lucy.GetComponent<Animator>().SetInteger("state", 2);
            sound.UongNuocLv10();
            StartCoroutine(NuocLucy());
            yield return new WaitForSeconds(2f);
            iTween.MoveTo(cocnuoc[count].gameObject, cocnuoc[count + 6].transform.position, 0.3f);
            lucy.GetComponent<Animator>().SetInteger("state", 0);
            StartCoroutine(JonasMean(4));
            yield return new WaitForSeconds(0.5f);
            countNuoc++;
            for (int i = 0; i < miengPizza.Length; i++)
            {
                if (Mathf.Abs(miengPizza[i].transform.position.y - miengPizzaPos[i].transform.position.y) < 0.1)
                {
                    miengPizza[i].GetComponent<CircleCollider2D>().enabled = true;
                }
            }
        }
        else if (countNuoc == 1)
        {
            sophieMean[0].GetComponent<Animator>().enabled = false;
            iTween.ScaleTo(sophieMean[0].gameObject, new Vector3(0, 0, 0), 0.3f);
            sound.ZoomIn();
            iTween.MoveTo(cocnuoc[count].gameObject, iTween.Hash("position", cocnuoc[count + 3].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            sophie.GetComponent<Animator>().SetInteger("state", 2);
            sound.UongNuocLv10();
            StartCoroutine(NuocSophie());
            yield return new WaitForSeconds(2f);
            iTween.MoveTo(cocnuoc[count].gameObject, cocnuoc[count + 6].transform.position, 0.3f);
            sophie.GetComponent<Animator>().SetInteger("state", 0);
            StartCoroutine(EvansMean(2));
            yield return new WaitForSeconds(0.5f);
            countNuoc++;
            for (int i = 0; i < miengPizza.Length; i++)
            {
                if (Mathf.Abs(miengPizza[i].transform.position.y - miengPizzaPos[i].transform.position.y) < 0.1)
                {
                    miengPizza[i].GetComponent<CircleCollider2D>().enabled = true;
                }
            }
        }
        else if (countNuoc == 2)
        {
            sound.ZoomIn();
            evanMean[0].GetComponent<Animator>().enabled = false;
            iTween.ScaleTo(evanMean[0].gameObject, new Vector3(0, 0, 0), 0.3f);
            iTween.MoveTo(cocnuoc[count].gameObject, iTween.Hash("position", cocnuoc[count + 3].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
            evan.GetComponent<Animator>().SetInteger("state", 2);
            sound.UongNuocLv10();
            StartCoroutine(NuocEvans());
            yield return new WaitForSeconds(2f);
            sophieMean[0].GetComponent<Animator>().enabled = false;
            iTween.MoveTo(cocnuoc[count].gameObject, cocnuoc[count + 6].transform.position, 0.3f);
            evan.GetComponent<Animator>().SetInteger("state", 0);
            yield return new WaitForSeconds(3f);
            effectDone.SetActive(true);
            yield return new WaitForSeconds(1f);
            background.SetActive(true);
            StartCoroutine(checkList.Stick(3));
            yield return new WaitForSeconds(2.5f);
            StartCoroutine(finishLevel.FinishDone());
        }
    }
    /// <summary>
    /// Each run takes one frame's deltaTime off nuocLucy and starts a new copy after waiting about
    /// one frame. A full glass therefore empties in about 1 s, inside the 2 s drinking window.
    /// </summary>
    public IEnumerator NuocLucy()
    {
        nuocLucy.fillAmount -= Time.deltaTime;
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(NuocLucy());
    }
    /// <summary>
    /// Same per-frame drain as NuocLucy, applied to nuocSophie.
    /// </summary>
    public IEnumerator NuocSophie()
    {
        nuocSophie.fillAmount -= Time.deltaTime;
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(NuocSophie());
    }
    /// <summary>
    /// Same per-frame drain as NuocLucy, applied to nuocEvan.
    /// </summary>
    public IEnumerator NuocEvans()
    {
        nuocEvan.fillAmount -= Time.deltaTime;
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(NuocEvans());
    }
    /// <summary>
    /// Drains at half that rate, so a full nuocmayxay empties in about 2 s.
    /// </summary>
    public IEnumerator VoiNuoc()
    {
        nuocmayxay.fillAmount -= Time.deltaTime / 2;
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(VoiNuoc());
    }
    public IEnumerator DayNuoc()
    {
        nuoccoc.fillAmount += Time.deltaTime / 2;
        yield return new WaitForSeconds(Time.deltaTime);
        StartCoroutine(DayNuoc());
    }

    /// <summary>
    /// Locks every mieng, shows only jonasMean[count] among the contents, and grows the bubble to
    /// 1.5 over 0.5 s. After that only mieng[3] accepts a drop. count should be 1 or more, since
    /// index 0 is the container.
    /// </summary>
    public IEnumerator JonasMean(int count)
    {
        for (int i=0; i< mieng.Length; i++)
        {
            mieng[i].GetComponent<CircleCollider2D>().enabled = false;
        }
        for (int i = 1; i < jonasMean.Length; i++)
        {
            jonasMean[i].SetActive(false);
        }
        jonasMean[count].SetActive(true);
        sound.ZoomOut();
        iTween.ScaleTo(jonasMean[0].gameObject, iTween.Hash("scale", new Vector3(1.5f, 1.5f, 1.5f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        mieng[3].GetComponent<CircleCollider2D>().enabled = true;
        jonasMean[0].GetComponent<Animator>().enabled = true;
    }
    /// <summary>
    /// Same pattern for Lucy: bubble scale 2, and afterwards only mieng[1] accepts a drop.
    /// </summary>
    public IEnumerator LucyMean(int count)
    {
        for (int i = 0; i < mieng.Length; i++)
        {
            mieng[i].GetComponent<CircleCollider2D>().enabled = false;
        }
        for (int i = 1; i < lucyMean.Length; i++)
        {
            lucyMean[i].SetActive(false);
        }
        lucyMean[count].SetActive(true);
        sound.ZoomOut();
        iTween.ScaleTo(lucyMean[0].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        mieng[1].GetComponent<CircleCollider2D>().enabled = true;
        lucyMean[0].GetComponent<Animator>().enabled = true;
    }
    /// <summary>
    /// Same pattern for Sophie: bubble scale 2, and afterwards only mieng[0] accepts a drop.
    /// </summary>
    public IEnumerator SophieMean(int count)
    {
        for (int i = 0; i < mieng.Length; i++)
        {
            mieng[i].GetComponent<CircleCollider2D>().enabled = false;
        }
        for (int i = 1; i < sophieMean.Length; i++)
        {
            sophieMean[i].SetActive(false);
        }
        sophieMean[count].SetActive(true);
        sound.ZoomOut();
        iTween.ScaleTo(sophieMean[0].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        mieng[0].GetComponent<CircleCollider2D>().enabled = true;
        sophieMean[0].GetComponent<Animator>().enabled = true;
    }
    /// <summary>
    /// Same pattern for Evan: bubble scale 2, and afterwards only mieng[2] accepts a drop.
    /// </summary>
    public IEnumerator EvansMean(int count)
    {
        for (int i = 0; i < mieng.Length; i++)
        {
            mieng[i].GetComponent<CircleCollider2D>().enabled = false;
        }
        for (int i = 1; i < evanMean.Length; i++)
        {
            evanMean[i].SetActive(false);
        }
        evanMean[count].SetActive(true);
        sound.ZoomOut();
        iTween.ScaleTo(evanMean[0].gameObject, iTween.Hash("scale", new Vector3(2f, 2f, 2f), "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        mieng[2].GetComponent<CircleCollider2D>().enabled = true;
        evanMean[0].GetComponent<Animator>().enabled = true;
    }
}
