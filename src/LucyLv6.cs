/*
 * Drives the dressing of people[0]. A click on this object runs ChangePeople, which moves
 * people[1] and people[2] aside, brings people[0] forward and slides in the iconRightEvan buttons.
 * The Thay* scripts set countChange and start one of the three ChangeIcon* coroutines. Each places
 * people[0] and shows a five-icon slice of iconLeftEvan through the static ScrollLucyLv6 values.
 * The item scripts set countQuanAo, countTat or countBang and start the matching Change*
 * coroutine, which shows the chosen piece. The private checkThay limits the praise animation to
 * one in each 2 s window, and the manager's flags control the panel slide and the photo button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LucyLv6 : MonoBehaviour {

    #region Variables
    public GameObject[] people;
    /// <summary>
    /// Slot 0 receives people[1] and people[2], slot 1 is where people[0] first goes, and slots 2–4
    /// are chosen by countChange + 2.
    /// </summary>
    public GameObject[] peoplePos;
    public GameObject[] bag;
    /// <summary>
    /// Entries 0–2 are the category buttons and entries 3–5 mark where they slide to.
    /// </summary>
    public GameObject[] iconRightEvan;
    public GameObject[] iconRightLucy;
    public GameObject[] iconRightSophie;
    /// <summary>
    /// Split into slices: 0–4 for ChangeIconQuanAo, 5–9 for ChangeIconGiay, and 10 to the end for
    /// ChangeIconNo.
    /// </summary>
    public GameObject[] iconLeftEvan;
    public GameObject[] uiLeft;
    public GameObject[] quanaoThay;
    /// <summary>
    /// ChangeGiay shows two entries per choice, index countTat and countTat + 5, so the array needs
    /// at least countTat + 6 entries.
    /// </summary>
    public GameObject[] tatThay;
    public GameObject[] bangThay;
    public GameObject scrollview;
    public GameObject effPos;
    /// <summary>
    /// The item scripts move this to the item's position on press and compare its y on release to
    /// tell a tap from a scroll.
    /// </summary>
    public GameObject currentPos;
    /// <summary>
    /// Set to 0, 1 or 2 by the Thay* scripts before their coroutine starts. It selects
    /// peoplePos[countChange + 2] and which right icon stays animated and unclickable.
    /// </summary>
    public int countChange;
    public int countQuanAo;
    public int countTat;
    public int countBang;
    /// <summary>
    /// True from a praised change until ChangeCheck runs 2 s later. Changes in that window get only
    /// the effect.
    /// </summary>
    bool checkThay;
    Level6Manager level6Manager;
    SoundManager sound;
    #endregion

    void Start () {

        level6Manager = FindObjectOfType<Level6Manager>();
        sound = FindObjectOfType<SoundManager>();

    }

    void OnMouseDown()
    {
        StartCoroutine(ChangePeople());
    }

    IEnumerator ChangePeople() {

        // Resetting this makes the next category choice slide uiLeft[0] in again.
        level6Manager.checkFirst = false;

        level6Manager.Click();

        for (int i = 0; i < 3; i++) {
            // The first three panels jump to uiLeft[4]'s position at once; uiLeft[3] is the target
            // they later slide to.
            uiLeft[i].transform.position = uiLeft[4].transform.position;
            iTween.MoveTo(iconRightLucy[i].gameObject, iconRightLucy[i + 3].transform.position, .3f);
            iTween.MoveTo(iconRightSophie[i].gameObject, iconRightLucy[i+3].transform.position, .3f);
            iconRightLucy[i].GetComponent<Animator>().enabled = false;
            iconRightLucy[i].transform.eulerAngles = Vector3.zero;
            iconRightLucy[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRightSophie[i].GetComponent<Animator>().enabled = false;
            iconRightSophie[i].transform.eulerAngles = Vector3.zero;
            iconRightSophie[i].GetComponent<CircleCollider2D>().enabled = false;
            bag[i].GetComponent<BoxCollider2D>().enabled = false;
            bag[i].GetComponent<Animator>().enabled = false;

            // A disabled Animator leaves the transform at its last pose, so the bag scale is reset
            // by hand.
            bag[i].transform.localScale = new Vector3(1f, 1f, 1f);
        }

        iTween.MoveTo(people[1].gameObject, iTween.Hash("position", peoplePos[0].transform.position,
                                                        "time", .3f,
                                                        "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[1].gameObject, iTween.Hash("scale", peoplePos[0].transform.localScale,
                                                        "time", .3f,
                                                        "easetype", iTween.EaseType.linear));
        iTween.MoveTo(people[2].gameObject, iTween.Hash("position", peoplePos[0].transform.position,
                                                        "time", .3f,
                                                        "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[2].gameObject, iTween.Hash("scale", peoplePos[0].transform.localScale,
                                                        "time", .3f,
                                                        "easetype", iTween.EaseType.linear));

        // people[0] moves only after the 0.3 s moves of people[1] and people[2] have finished.
        yield return new WaitForSeconds(.3f);

        sound.MoveItem();
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[1].transform.position,
                                                        "time", .5f,
                                                        "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[1].transform.localScale,
                                                        "time", .5f,
                                                        "easetype", iTween.EaseType.linear));

        yield return new WaitForSeconds(.3f);

        // The three buttons slide in 0.2 s apart, each with its own sound.
        for (int i = 0; i < 3; i++) {
            sound.MoveItem();
            iTween.MoveTo(iconRightEvan[i].gameObject, iTween.Hash("position", iconRightEvan[i + 3].transform.position,
                                                                    "time", .3f,
                                                                    "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(0.2f);

        }

        for (int i = 0; i < 3; i++) {
            iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = true;
            iconRightEvan[i].GetComponent<Animator>().enabled = true;
        }

        // bag[0] stays disabled and only bag[1] and bag[2] become clickable again.
        gameObject.GetComponent<Animator>().enabled = true;
        bag[1].GetComponent<BoxCollider2D>().enabled = true;
        bag[2].GetComponent<BoxCollider2D>().enabled = true;

    }

    public IEnumerator ChangeIconQuanAo() {

        level6Manager.Click();

        // Every button and bag is disabled for the transition, so a second tap cannot start an
        // overlapping coroutine.
        for (int i = 0; i < 3; i++) {
            bag[i].GetComponent<BoxCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<Animator>().enabled = false;
            iconRightEvan[i].transform.eulerAngles = Vector3.zero;
        }

        // With countChange 0 this targets peoplePos[2]; ChangeIconGiay and ChangeIconNo use 3 and
        // 4.
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[countChange + 2].transform.position,
                                                        "time", .5f,
                                                        "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[countChange + 2].transform.localScale,
                                                        "time", .5f,
                                                        "easetype", iTween.EaseType.linear));

        // amount equals the first index of the iconLeftEvan slice shown below: 0 here, 5 and 10 in
        // the other two methods.
        ScrollLucyLv6.arrayLength = 5;
        ScrollLucyLv6.amount = 0;

        // Hiding everything first clears the slice left by another category before entries 0–4 are
        // shown.
        for (int i = 0; i < iconLeftEvan.Length; i++) {
            iconLeftEvan[i].SetActive(false);
        }

        for(int i = 0; i < 5; i++) {
            iconLeftEvan[i].SetActive(true);
        }

        yield return new WaitForSeconds(.5f);

        // The panel slides in only on the first category choice after ChangePeople; later choices
        // find it already in place.
        if (!level6Manager.checkFirst)
        {
            sound.MoveItem();
            iTween.MoveTo(uiLeft[0].gameObject, iTween.Hash("position", uiLeft[3].transform.position,
                                                            "time", .3f,
                                                            "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(.3f);

            level6Manager.checkFirst = true;
        }

        // The chosen button keeps animating but stays unclickable. For example, countChange 0
        // re-enables only buttons 1 and 2.
        iconRightEvan[countChange].GetComponent<Animator>().enabled = true;

        for (int i = 0; i < 3; i++) {
            if (i != countChange) {
                iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = true;
            }
        }

        // bag[0] is not re-enabled here.
        bag[1].GetComponent<BoxCollider2D>().enabled = true;
        bag[2].GetComponent<BoxCollider2D>().enabled = true;
    }

    public IEnumerator ChangeQuanAo() {

        // The first change of any item type in the level reveals the photo button.
        if (!level6Manager.checkThay) {
            level6Manager.takePicture.SetActive(true);
            level6Manager.checkThay = true;
        }

        level6Manager.Click();

        // All pieces are hidden and one is shown, so countQuanAo must be below quanaoThay.Length.
        for (int i = 0; i < quanaoThay.Length; i++) {
            quanaoThay[i].SetActive(false);
        }

        quanaoThay[countQuanAo].SetActive(true);

        // A praised change triggers "cuoi", plays the praise sound and an effect that lasts 1 s.
        // It schedules ChangeCheck, so taps in the next 2 s only spawn a 2 s effect.
        if (!checkThay) {
            checkThay = true;

            people[0].GetComponent<Animator>().SetTrigger("cuoi");
            sound.GirlKhenDep();
            GameObject eff = Instantiate(level6Manager.effect, effPos.transform.position,Quaternion.identity);
            Destroy(eff, 1.0f);
            Invoke("ChangeCheck", 2f);
            // This wait is the coroutine's last step and delays nothing after it.
            yield return new WaitForSeconds(1f);
        }
        else if (checkThay) {
            GameObject eff = Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 2.0f);
        } 

    }

    public IEnumerator ChangeIconGiay() {

        level6Manager.Click();

        for (int i = 0; i < 3; i++) {
            bag[i].GetComponent<BoxCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<Animator>().enabled = false;
            iconRightEvan[i].transform.eulerAngles = Vector3.zero;
        }

        // countChange is 1 when ThayGiayLucyLv6 starts this, so people[0] goes to peoplePos[3].
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[countChange + 2].transform.position,
                                                        "time", .5f,
                                                        "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[countChange + 2].transform.localScale,
                                                        "time", .5f,
                                                        "easetype", iTween.EaseType.linear));

        ScrollLucyLv6.arrayLength = 5;
        ScrollLucyLv6.amount = 5;

        for (int i = 0; i < iconLeftEvan.Length; i++) {
            iconLeftEvan[i].SetActive(false);
        }

        // Shows entries 5–9, so iconLeftEvan needs at least ten entries.
        for (int i = 5; i < 10; i++) {
            iconLeftEvan[i].SetActive(true);
        }

        yield return new WaitForSeconds(.5f);

        if (!level6Manager.checkFirst)
        {
            sound.MoveItem();
            iTween.MoveTo(uiLeft[0].gameObject, iTween.Hash("position", uiLeft[3].transform.position,
                                                            "time", .3f,
                                                            "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(.3f);

            level6Manager.checkFirst = true;
        }

        iconRightEvan[countChange].GetComponent<Animator>().enabled = true;

        for (int i = 0; i < 3; i++) {
            if (i != countChange) {
                iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = true;
            }
        }

        bag[1].GetComponent<BoxCollider2D>().enabled = true;
        bag[2].GetComponent<BoxCollider2D>().enabled = true;
    }

    public IEnumerator ChangeGiay() {

        if (!level6Manager.checkThay)
        {
            level6Manager.takePicture.SetActive(true);
            level6Manager.checkThay = true;
        }

        level6Manager.Click();

        for (int i = 0; i < tatThay.Length; i++)
        {
            tatThay[i].SetActive(false);
        }

        // Two pieces are shown per choice: with countTat 2, entries 2 and 7 become active.
        tatThay[countTat].SetActive(true);
        tatThay[countTat + 5].SetActive(true);

        // Same praise window as ChangeQuanAo, and it shares the same checkThay field. A change of
        // any item type within 2 s of a praise gets only the effect.
        if (!checkThay)
        {
            checkThay = true;

            people[0].GetComponent<Animator>().SetTrigger("cuoi");
            sound.GirlKhenDep();
            GameObject eff = Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 1.0f);
            Invoke("ChangeCheck", 2f);
            yield return new WaitForSeconds(1f);
        }
        else if (checkThay)
        {
            GameObject eff = Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 2.0f);
        }
    }

    public IEnumerator ChangeIconNo() {

        level6Manager.Click();

        for (int i = 0; i < 3; i++) {
            bag[i].GetComponent<BoxCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<Animator>().enabled = false;
            iconRightEvan[i].transform.eulerAngles = Vector3.zero;
        }

        // countChange is 2 when ThayNoLucyLv6 starts this, so people[0] goes to peoplePos[4].
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[countChange + 2].transform.position,
                                                        "time", .5f,
                                                        "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[countChange + 2].transform.localScale,
                                                        "time", .5f,
                                                        "easetype", iTween.EaseType.linear));

        ScrollLucyLv6.arrayLength = 5;
        ScrollLucyLv6.amount = 10;

        for (int i = 0; i < iconLeftEvan.Length; i++) {
            iconLeftEvan[i].SetActive(false);
        }

        // Shows every entry from index 10 to the end of the array.
        for (int i = 10; i < iconLeftEvan.Length; i++) {
            iconLeftEvan[i].SetActive(true);
        }

        yield return new WaitForSeconds(.5f);

        if (!level6Manager.checkFirst)
        {
            sound.MoveItem();
            iTween.MoveTo(uiLeft[0].gameObject, iTween.Hash("position", uiLeft[3].transform.position,
                                                            "time", .3f,
                                                            "easetype", iTween.EaseType.linear));

            yield return new WaitForSeconds(.3f);

            level6Manager.checkFirst = true;
        }

        iconRightEvan[countChange].GetComponent<Animator>().enabled = true;

        for (int i = 0; i < 3; i++) {
            if (i != countChange) {
                iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = true;
            }
        }

        bag[1].GetComponent<BoxCollider2D>().enabled = true;
        bag[2].GetComponent<BoxCollider2D>().enabled = true;
    }

    public IEnumerator ChangeNo() {

        if (!level6Manager.checkThay)
        {
            level6Manager.takePicture.SetActive(true);
            level6Manager.checkThay = true;
        }

        level6Manager.Click();

        for (int i = 0; i < bangThay.Length; i++)
        {
            bangThay[i].SetActive(false);
        }

        // countBang must be below bangThay.Length.
        bangThay[countBang].SetActive(true);

        if (!checkThay)
        {
            checkThay = true;

            people[0].GetComponent<Animator>().SetTrigger("cuoi");
            sound.GirlKhenDep();
            GameObject eff = Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 1.0f);
            Invoke("ChangeCheck", 2f);
            yield return new WaitForSeconds(1f);
        }
        else if (checkThay)
        {
            GameObject eff = Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 2.0f);
        }

    }

    /// <summary>
    /// Called only through Invoke by its string name, so renaming it stops the praise window from
    /// ever closing without any compile error.
    /// </summary>
    public void ChangeCheck() {
        checkThay = false;
    }
}
