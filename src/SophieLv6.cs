/*
 * Runs a dressing sequence on people[0]. A click on this object swaps the figures into place and
 * slides in three tab icons. Each tab click poses people[0], points ScrollSophieLv6 at a five-item
 * slice and shows that tab's left icons. Each item pick activates a pair of outfit objects. The
 * Thay scripts set countChange, and the item scripts set countQuanAo, countTat or countBang,
 * before starting the matching coroutine. Level6Manager flags are shared across these steps.
 */
using UnityEngine;
using System.Collections;

public class SophieLv6 : MonoBehaviour {

    /// <summary>
    /// ChangePeople moves indices 0 to 2; people[0] is the figure that every later step poses and
    /// animates.
    /// </summary>
    public GameObject[] people; //danh sách 2 loại người
    /// <summary>
    /// Entries 0 and 1 are the swap targets in ChangePeople; entries 2 to 4 are the tab poses, read
    /// as countChange + 2.
    /// </summary>
    public GameObject[] peoplePos; //danh sách 2 vị trí trên giao diện
    /// <summary>
    /// Each sequence disables all three colliders while it runs, then re-enables only bag[1] and
    /// bag[2].
    /// </summary>
    public GameObject[] bag; //danh sách 3 túi
    /// <summary>
    /// Slots 0 to 2 hold the icons and slots 3 to 5 the targets they slide to, so six entries are
    /// needed.
    /// </summary>
    public GameObject[] iconRightEvan; //danh sách 3 lgon trong 1 tactic bên phải evan
    /// <summary>
    /// Same six-slot layout; its targets at 3 to 5 also receive iconRightSophie in ChangePeople.
    /// </summary>
    public GameObject[] iconRightLucy; //danh sách 3 icon trong 1 tactic bên phải lucy
    public GameObject[] iconRightSophie; //danh sách các tab bên phải Sophie
    /// <summary>
    /// Split per tab into entries 0 to 4, 5 to 9 and 10 onward, matching ScrollSophieLv6.amount 0,
    /// 5 and 10.
    /// </summary>
    public GameObject[] iconLeftEvan; //danh sách các tab bên trái evan
    /// <summary>
    /// Entries 0 to 2 are moved to entry 4's position, and entry 3 is the slide-in target for entry
    /// 0, so at least five are needed.
    /// </summary>
    public GameObject[] uiLeft; //các ui trái
    /// <summary>
    /// A pick activates two entries, count and count + 5; for example, a count of 2 shows entries 2
    /// and 7.
    /// </summary>
    public GameObject[] quanaoThay;
    public GameObject[] tatThay;
    public GameObject[] bangThay;
    public GameObject scrollview; //content chứa VP
    public GameObject effPos;
    /// <summary>
    /// Shared marker that the item scripts move onto the pressed item and compare against on
    /// release.
    /// </summary>
    public GameObject currentPos;
    /// <summary>
    /// Holds 0, 1 or 2, set before a tab coroutine starts; it picks the pose, the animated icon and
    /// the one tab left unclickable.
    /// </summary>
    public int countChange; //Kiểm tra xem thuộc tab nào
    public int countQuanAo;
    public int countTat;
    public int countBang;
    /// <summary>
    /// Throttles the smile reaction: it is set on a pick and cleared by ChangeCheck two seconds
    /// later. It is separate from Level6Manager.checkThay.
    /// </summary>
    bool checkThay; //Kiểm tra xem có lần đầu không
    Level6Manager level6Manager;
    SoundManager sound;

    /// <summary>
    /// Every coroutine below calls into these two lookups, so both objects must exist in the scene.
    /// </summary>
    void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
        sound = FindObjectOfType<SoundManager>();
    }

    void OnMouseDown()
    {
       StartCoroutine(ChangePeople());
    }

    IEnumerator ChangePeople()
    {
        // Clearing this makes the next tab click slide the left panel in again.
        level6Manager.checkFirst = false;
        level6Manager.Click();
        for (int i = 0; i < 3; i++)
        {
            // These panels jump to uiLeft[4] at once, with no tween.
            uiLeft[i].transform.position = uiLeft[4].transform.position;
            iTween.MoveTo(iconRightLucy[i].gameObject, iconRightLucy[i + 3].transform.position, 0.3f);
            // Both right-hand rows go to iconRightLucy's targets, so they end up in the same
            // slots.
            iTween.MoveTo(iconRightSophie[i].gameObject, iconRightLucy[i + 3].transform.position, 0.3f);
            iconRightLucy[i].GetComponent<Animator>().enabled = false;
            iconRightLucy[i].transform.eulerAngles = Vector3.zero;
            iconRightLucy[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRightSophie[i].GetComponent<Animator>().enabled = false;
            iconRightSophie[i].transform.eulerAngles = Vector3.zero;
            iconRightSophie[i].GetComponent<CircleCollider2D>().enabled = false;
            // Bags become unclickable and stop animating until the sequence ends.
            bag[i].GetComponent<BoxCollider2D>().enabled = false;
            bag[i].GetComponent<Animator>().enabled = false;
            bag[i].transform.localScale = new Vector3(1f, 1f, 1f);
        }
        iTween.MoveTo(people[1].gameObject, iTween.Hash("position", peoplePos[0].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[1].gameObject, iTween.Hash("scale", peoplePos[0].transform.localScale, "time", 0.3f, "easetype", iTween.EaseType.linear));

        iTween.MoveTo(people[2].gameObject, iTween.Hash("position", peoplePos[0].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[2].gameObject, iTween.Hash("scale", peoplePos[0].transform.localScale, "time", 0.3f, "easetype", iTween.EaseType.linear));
        // Waits out the 0.3 s move of people[1] and people[2] before people[0] starts.
        yield return new WaitForSeconds(0.3f);
        sound.MoveItem();
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[1].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // Only 0.3 s of people[0]'s 0.5 s move is awaited, so the icons begin sliding while it is
        // still moving.
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < 3; i++)
        {
            sound.MoveItem();
            iTween.MoveTo(iconRightEvan[i].gameObject, iTween.Hash("position", iconRightEvan[i + 3].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
            // Starts each icon 0.2 s after the previous one; each slide lasts 0.3 s.
            yield return new WaitForSeconds(0.2f);
        }
        for (int i = 0; i < 3; i++)
        {
            // Icons become clickable only after all three have been launched.
            iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = true;
            iconRightEvan[i].GetComponent<Animator>().enabled = true;
        }
 
        this.gameObject.GetComponent<Animator>().enabled = true;
        // bag[0] stays disabled.
        bag[1].GetComponent<BoxCollider2D>().enabled = true;
        bag[2].GetComponent<BoxCollider2D>().enabled = true;
    }

    /// <summary>
    /// Opens tab 0. Disabling bag and tab colliders first keeps another click from starting an
    /// overlapping sequence.
    /// </summary>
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
        // countChange 0 selects peoplePos[2]; the other tabs use 3 and 4.
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[countChange + 2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[countChange + 2].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // These statics make ScrollSophieLv6 read hop[amount] to hop[amount + 4], here hop[0] to
        // hop[4].
        ScrollSophieLv6.arrayLength = 5;
        ScrollSophieLv6.amount = 0;
        // Hides all left icons first so that only this tab's five remain active.
        for (int i = 0; i < iconLeftEvan.Length; i++)
        {
            iconLeftEvan[i].SetActive(false);
        }
        for (int i = 0; i < 5; i++)
        {
            iconLeftEvan[i].SetActive(true);
        }
        // Matches the 0.5 s pose tween before the panel and icons respond again.
        yield return new WaitForSeconds(0.5f);
        // The panel slides in only on the first tab opened since ChangePeople cleared checkFirst.
        if (level6Manager.checkFirst == false)
        {
            sound.MoveItem();
            iTween.MoveTo(uiLeft[0].gameObject, iTween.Hash("position", uiLeft[3].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.3f);
            level6Manager.checkFirst = true;
        }
        // The chosen tab animates but keeps its collider off, so only the other two can be
        // clicked.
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
        // Only the first pick of any item shows takePicture; Level6Manager.checkThay keeps it from
        // repeating.
        if (level6Manager.checkThay == false)
        {
            level6Manager.takePicture.SetActive(true);
            level6Manager.checkThay = true;
        }
        level6Manager.Click();
        // Turning every entry off first leaves exactly the new pair active.
        for (int i = 0; i < quanaoThay.Length; i++)
            quanaoThay[i].SetActive(false);
        quanaoThay[countQuanAo].SetActive(true);
        quanaoThay[countQuanAo + 5].SetActive(true);
        // Within two seconds of a reaction, later picks get only the effect, without the trigger
        // or the sound.
        if (checkThay == false)
        {
            checkThay = true;
            people[0].GetComponent<Animator>().SetTrigger("cuoi");
            sound.GirlKhenDep();
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            // The effect lasts 1 s here and 2 s in the else branch.
            Destroy(eff, 1f);

            // Invoke calls ChangeCheck by its name string, so renaming that method stops the reset
            // and the reaction never plays again.
            Invoke("ChangeCheck", 2f);
            yield return new WaitForSeconds(1f);
        }
        else if (checkThay == true)
        {
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 2f);
        }
    }

    /// <summary>
    /// Opens tab 1 in the same way: peoplePos[3], scroll slice hop[5] to hop[9] and left icons 5 to
    /// 9.
    /// </summary>
    public IEnumerator ChangeIconGiay()
    {
        level6Manager.Click();
        for (int i = 0; i < 3; i++)
        {
            bag[i].GetComponent<BoxCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<Animator>().enabled = false;
            iconRightEvan[i].transform.eulerAngles = Vector3.zero;
        }
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[countChange + 2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[countChange + 2].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
        ScrollSophieLv6.arrayLength = 5;
        ScrollSophieLv6.amount = 5;
        for (int i = 0; i < iconLeftEvan.Length; i++)
        {
            iconLeftEvan[i].SetActive(false);
        }
        for (int i = 5; i < 10; i++)
        {
            iconLeftEvan[i].SetActive(true);
        }
        yield return new WaitForSeconds(0.5f);
        if (level6Manager.checkFirst == false)
        {
            sound.MoveItem();
            iTween.MoveTo(uiLeft[0].gameObject, iTween.Hash("position", uiLeft[3].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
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

    /// <summary>
    /// Same steps as ChangeQuanAo over tatThay; for example, countTat 3 shows entries 3 and 8.
    /// </summary>
    public IEnumerator ChangeGiay()
    {
        if (level6Manager.checkThay == false)
        {
            level6Manager.takePicture.SetActive(true);
            level6Manager.checkThay = true;
        }
        level6Manager.Click();
        for (int i = 0; i < tatThay.Length; i++)
            tatThay[i].SetActive(false);
        tatThay[countTat].SetActive(true);
        tatThay[countTat + 5].SetActive(true);
        if (checkThay == false)
        {
            checkThay = true;
            people[0].GetComponent<Animator>().SetTrigger("cuoi");
            sound.GirlKhenDep();
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 1f);
            Invoke("ChangeCheck", 2f);
            yield return new WaitForSeconds(1f);
        }
        else if (checkThay == true)
        {
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 2f);
        }
    }

    /// <summary>
    /// Opens tab 2 in the same way: peoplePos[4] and scroll slice hop[10] to hop[14].
    /// </summary>
    public IEnumerator ChangeIconBong()
    {
        level6Manager.Click();
        for (int i = 0; i < 3; i++)
        {
            bag[i].GetComponent<BoxCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<CircleCollider2D>().enabled = false;
            iconRightEvan[i].GetComponent<Animator>().enabled = false;
            iconRightEvan[i].transform.eulerAngles = Vector3.zero;
        }
        iTween.MoveTo(people[0].gameObject, iTween.Hash("position", peoplePos[countChange + 2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(people[0].gameObject, iTween.Hash("scale", peoplePos[countChange + 2].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
        ScrollSophieLv6.arrayLength = 5;
        ScrollSophieLv6.amount = 10;
        for (int i = 0; i < iconLeftEvan.Length; i++)
        {
            iconLeftEvan[i].SetActive(false);
        }
        // Unlike the other tabs, this shows every entry from 10 to the end of the array, not a
        // fixed five.
        for (int i = 10; i < iconLeftEvan.Length; i++)
        {
            iconLeftEvan[i].SetActive(true);
        }
        yield return new WaitForSeconds(0.5f);
        if (level6Manager.checkFirst == false)
        {
            sound.MoveItem();
            iTween.MoveTo(uiLeft[0].gameObject, iTween.Hash("position", uiLeft[3].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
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

    /// <summary>
    /// Same steps as ChangeQuanAo over bangThay, with countBang picking the pair.
    /// </summary>
    public IEnumerator ChangeBong()
    {
        if (level6Manager.checkThay == false)
        {
            level6Manager.takePicture.SetActive(true);
            level6Manager.checkThay = true;
        }
        level6Manager.Click();
        for (int i = 0; i <bangThay.Length; i++)
            bangThay[i].SetActive(false);
        bangThay[countBang].SetActive(true);
        bangThay[countBang + 5].SetActive(true);
        if (checkThay == false)
        {
            checkThay = true;
            people[0].GetComponent<Animator>().SetTrigger("cuoi");
            sound.GirlKhenDep();
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 1f);
            Invoke("ChangeCheck", 2f);
            yield return new WaitForSeconds(1f);
        }
        else if (checkThay == true)
        {
            GameObject eff = (GameObject)Instantiate(level6Manager.effect, effPos.transform.position, Quaternion.identity);
            Destroy(eff, 2f);
        }
    }

    /// <summary>
    /// Re-allows the smile reaction; it must stay public and keep its name, because Invoke calls it
    /// by name.
    /// </summary>
    public void ChangeCheck()
    {
        checkThay = false;
    }
}
