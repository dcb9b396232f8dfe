/*
 * Runs the selection flow for the character on this object. A press starts ChangePeople, which
 * clears the other icon sets and brings people[0] into peoplePos[1] with its three icons. Each
 * ChangeIcon coroutine moves people[0] to peoplePos[countChange + 2], shows that category's slice
 * of iconLeftEvan and sets ScrollLv7's window. Each Change coroutine activates the picked entries
 * of quanaoThay, tatThay or bangThay. The small Lv6 scripts write countChange, countQuanAo,
 * countTat or countBang before starting these coroutines, so those fields must be set first.
 */
using System.Collections;
using UnityEngine;

public class EvanLv6 : MonoBehaviour
{
    /// <summary>
    /// iconRightLucy and iconRightEvan use entries 0 to 2 as icons and entries 3 to 5 as their
    /// target positions. peoplePos[0] and peoplePos[1] are lineup spots, and peoplePos[2] to
    /// peoplePos[4] hold one spot per countChange. uiLeft[3] and uiLeft[4] serve as target
    /// positions.
    /// </summary>
    public GameObject[] people, peoplePos,bag, iconRightEvan, iconRightLucy, iconRightSophie, iconLeftEvan,
        uiLeft, quanaoThay, tatThay, bangThay;
    public GameObject scrollview,effPos, currentPos;
    /// <summary>
    /// countChange selects category 0, 1 or 2. The other three hold the count of the last picked
    /// item in each category.
    /// </summary>
    public int countChange, countQuanAo, countTat, countBang;
    private Level6Manager level6Manager;
    /// <summary>
    /// This flag is separate from Level6Manager.checkThay. It blocks a repeat smile trigger and
    /// praise sound until ChangeCheck clears it two seconds later.
    /// </summary>
    private bool checkThay;
    private SoundManager sound;
    private void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
        sound = FindObjectOfType<SoundManager>();
    }
    private void OnMouseDown()
    {
        StartCoroutine(ChangePeople());
    }
    IEnumerator ChangePeople()
    {
        // Clearing checkFirst makes the next category pick slide uiLeft[0] in again, even if it
        // slid in before.
        level6Manager.checkFirst = false;
        level6Manager.Click();
        for(int i = 0; i < 3; i++)
        {
            uiLeft[i].transform.position = uiLeft[4].transform.position;
            iTween.MoveTo(iconRightLucy[i].gameObject, iconRightLucy[i + 3].transform.position, 0.3f);
            iTween.MoveTo(iconRightSophie[i].gameObject, iconRightLucy[i + 3].transform.position, 0.3f);

            // Stopping each Animator and zeroing eulerAngles leaves the icons still and upright.
            // Disabling their colliders keeps them from being clicked while they are out of place.
            iconRightLucy[i].GetComponent<Animator>().enabled = false;
            iconRightLucy[i].transform.eulerAngles = Vector3.zero;
            iconRightLucy[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRightSophie[i].GetComponent<Animator>().enabled = false;
            iconRightSophie[i].transform.eulerAngles = Vector3.zero;
            iconRightSophie[i].GetComponent<CircleCollider2D>().enabled = false;

            bag[i].GetComponent<BoxCollider2D>().enabled = false;
            bag[i].GetComponent<Animator>().enabled = false;
            bag[i].transform.localScale = new Vector3(1, 1, 1);
        }


        iTween.MoveTo(people[1].gameObject, iTween.Hash("position", peoplePos[0].transform.position,
            "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[1].gameObject, iTween.Hash("scale", peoplePos[0].transform.localScale,
            "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(people[2].gameObject, iTween.Hash("position", peoplePos[0].transform.position,
            "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[2].gameObject, iTween.Hash("scale", peoplePos[0].transform.localScale,
            "time", 0.3f, "easetype", iTween.EaseType.linear));

        // Waiting out the 0.3 s tween lets the other two reach peoplePos[0] before this character
        // moves into peoplePos[1].
        yield return new WaitForSeconds(0.3f);
        sound.MoveItem();
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[1].transform.position,
            "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[1].transform.localScale,
            "time", 0.5f, "easetype", iTween.EaseType.linear));

        // This waits only 0.3 s against a 0.5 s tween, so the icon slide-in starts while people[0]
        // is still moving.
        yield return new WaitForSeconds(0.3f);
        // The icons start 0.2 s apart on 0.3 s tweens, so the loop ends at 0.6 s, just before the
        // last tween finishes at 0.7 s. Colliders and animators are switched on only after that.
        for (int i= 0; i < 3; i++)
        {
            sound.MoveItem();
            iTween.MoveTo(iconRightEvan[i].gameObject, iTween.Hash("position", iconRightEvan[i+3].transform.position,
            "time", 0.3f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.2f);
        }
        for (int i = 0; i < 3; i++)
        {
            iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = true;
            iconRightEvan[i].GetComponent<Animator>().enabled = true;
        }
        gameObject.GetComponent<Animator>().enabled = true;
        // Only bag[1] and bag[2] become clickable here; bag[0] stays disabled.
        bag[1].GetComponent<BoxCollider2D>().enabled = true;
        bag[2].GetComponent<BoxCollider2D>().enabled = true;


    }
    public IEnumerator ChangeIconQuanAo()
    {
        level6Manager.Click();
        for (int i = 0; i < 3; i++)
        {
            bag[i].GetComponent<BoxCollider2D>().enabled = false;
           iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<Animator>().enabled = false;
            iconRightEvan[i].transform.eulerAngles = Vector3.zero;
        }
        // countChange indexes past the two lineup spots: 0 gives peoplePos[2], 1 gives
        // peoplePos[3] and 2 gives peoplePos[4].
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[countChange + 2].transform.position,
            "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[countChange + 2].transform.localScale,
            "time", 0.5f, "easetype", iTween.EaseType.linear));
        // ScrollLv7 learns that this category holds 5 entries starting at index 0, which matches
        // iconLeftEvan[0..4] shown below. The tat category uses 4 entries from index 5, and the
        // bang category uses 5 from index 9.
        ScrollLv7.arrayLength = 5;
        ScrollLv7.amount = 0;
        for(int i = 0; i < iconLeftEvan.Length; i++)
        {
                iconLeftEvan[i].SetActive(false);
        }
        for (int i = 0; i < 5; i++)
        {
            iconLeftEvan[i].SetActive(true);
        }
        yield return new WaitForSeconds(0.5f);
        // ChangePeople clears checkFirst, so uiLeft[0] slides to uiLeft[3] only on the first
        // category pick after a lineup change. Later picks skip this 0.3 s step.
        if (!level6Manager.checkFirst)
        {
            sound.MoveItem();
            iTween.MoveTo(uiLeft[0].gameObject, iTween.Hash("position", uiLeft[3].transform.position,
                "time", 0.3f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.3f);
            level6Manager.checkFirst = true;
        }
        // The current category's icon keeps animating but its collider stays off, so it can't be
        // picked again. The other two icons remain clickable.
        iconRightEvan[countChange].GetComponent<Animator>().enabled = true;
        for (int i = 0; i < 3; i++)
        {
            if (i != countChange)
            {
                iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = true;
            }
        }
        bag[1].GetComponent<BoxCollider2D>().enabled = true;
        bag[2].GetComponent<BoxCollider2D>().enabled = true;
    }
    public IEnumerator ChangeQuanAo()
    {
        // takePicture is activated only while Level6Manager.checkThay is false, and setting it
        // true here keeps that to the first applied item in any category.
        if(!level6Manager.checkThay)
        {
            level6Manager.takePicture.SetActive(true);
            level6Manager.checkThay = true;
        }    
        level6Manager.Click();
        // Hiding every entry first leaves exactly one quanaoThay active, the one at countQuanAo.
        for(int i = 0; i < quanaoThay.Length; i++)
        {
            quanaoThay[i].SetActive(false);
        }
        quanaoThay[countQuanAo].SetActive(true);
        // The first pick in a two-second window plays the "cuoi" trigger and the praise sound with
        // a 1 s effect. Invoke then clears checkThay after 2 s, and picks made before that only
        // spawn a 2 s effect.
        if (!checkThay)
        {
            checkThay = true;
            people[0].GetComponent<Animator>().SetTrigger("cuoi");
            sound.BoyKhenDep();
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 1f);
            Invoke("ChangeCheck", 2);
            yield return new WaitForSeconds(1);
        }
        else if(checkThay)
        {
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 2f);
        }
    }
    public IEnumerator ChangeIconTat()
    {
        level6Manager.Click();
        for (int i = 0; i < 3; i++)
        {
            bag[i].GetComponent<BoxCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<Animator>().enabled = false;
            iconRightEvan[i].transform.eulerAngles = Vector3.zero;
        }
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[countChange + 2].transform.position,
            "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[countChange + 2].transform.localScale,
            "time", 0.5f, "easetype", iTween.EaseType.linear));
        ScrollLv7.arrayLength = 4;
        ScrollLv7.amount = 5;
        for (int i = 0; i < iconLeftEvan.Length; i++)
        {
            iconLeftEvan[i].SetActive(false);
        }
        for (int i = 5; i < 9; i++)
        {
            iconLeftEvan[i].SetActive(true);
        }
        yield return new WaitForSeconds(0.5f);
        if (!level6Manager.checkFirst)
        {
            sound.MoveItem();
            iTween.MoveTo(uiLeft[0].gameObject, iTween.Hash("position", uiLeft[3].transform.position,
                "time", 0.3f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.3f);
            level6Manager.checkFirst = true;
        }
        iconRightEvan[countChange].GetComponent<Animator>().enabled = true;
        for (int i = 0; i < 3; i++)
        {
            if (i != countChange)
            {
                iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = true;
            }
        }
        bag[1].GetComponent<BoxCollider2D>().enabled = true;
        bag[2].GetComponent<BoxCollider2D>().enabled = true;
    }
    public IEnumerator ChangeTat()
    {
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
        tatThay[countTat].SetActive(true);
        // Each pick activates a pair of entries. For example, countTat 2 shows tatThay[2] and
        // tatThay[6], so the array needs at least countTat + 5 entries.
        tatThay[countTat+4].SetActive(true);
        if (!checkThay)
        {
            checkThay = true;
            people[0].GetComponent<Animator>().SetTrigger("cuoi");
            sound.BoyKhenDep();
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 1f);
            Invoke("ChangeCheck", 2);
            yield return new WaitForSeconds(1);
        }
        else if (checkThay)
        {
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 2f);
        }
    }
    public IEnumerator ChangeIconBang()
    {
        level6Manager.Click();
        for (int i = 0; i < 3; i++)
        {
            bag[i].GetComponent<BoxCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<Animator>().enabled = false;
            iconRightEvan[i].transform.eulerAngles = Vector3.zero;
        }
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[countChange + 2].transform.position,
            "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[countChange + 2].transform.localScale,
            "time", 0.5f, "easetype", iTween.EaseType.linear));
        ScrollLv7.arrayLength = 5;
        ScrollLv7.amount = 9;
        for (int i = 0; i < iconLeftEvan.Length; i++)
        {
            iconLeftEvan[i].SetActive(false);
        }
        // This shows iconLeftEvan from index 9 to the end of the array, however many entries that
        // is, while ScrollLv7 is told 5.
        for (int i = 9; i < iconLeftEvan.Length; i++)
        {
            iconLeftEvan[i].SetActive(true);
        }
        yield return new WaitForSeconds(0.5f);
        if (!level6Manager.checkFirst)
        {
            sound.MoveItem();
            iTween.MoveTo(uiLeft[0].gameObject, iTween.Hash("position", uiLeft[3].transform.position,
                "time", 0.3f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.3f);
            level6Manager.checkFirst = true;
        }
        iconRightEvan[countChange].GetComponent<Animator>().enabled = true;
        for (int i = 0; i < 3; i++)
        {
            if (i != countChange)
            {
                iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = true;
            }
        }
        bag[1].GetComponent<BoxCollider2D>().enabled = true;
        bag[2].GetComponent<BoxCollider2D>().enabled = true;
    }
    public IEnumerator ChangeBang()
    {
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
        bangThay[countBang].SetActive(true);
        // bangThay pairs countBang with countBang + 5. For example, count 1 shows bangThay[1] and
        // bangThay[6].
        bangThay[countBang+5].SetActive(true);
        if (!checkThay)
        {
            checkThay = true;
            people[0].GetComponent<Animator>().SetTrigger("cuoi");
            sound.BoyKhenDep();
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 1f);
            Invoke("ChangeCheck", 2);
            yield return new WaitForSeconds(1);
        }
        else if (checkThay)
        {
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 2f);
        }
    }
    /// <summary>
    /// Invoke reaches this method by its name string, so renaming it breaks that call without a
    /// compile error.
    /// </summary>
    public void ChangeCheck()
    {
        checkThay = false;
    }
}
