/*
 * Runs level 7 as a chain of coroutines started by small click components: an intro talk, a bong
 * stage, the move to the dance floor, a repeated rhythm round, and a closing fireworks and judging
 * sequence. Update and MoveIcon share step1. MoveIcon sends iconTroi[step1] toward its target, and
 * Update makes iconClick[i] clickable only while iconTroi[i] is within 0.9 units vertically of
 * vong[i]. A click runs DanceStep, which sets checkDance so the pending MoveIcon stops, and then
 * restarts MoveIcon itself. BanPhao sets checkPhao to end the round and checkDone to end the
 * fireworks.
 */
using Spine.Unity;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Level7Manager : MonoBehaviour
{
    private FinishLevel finishLevel;
    private CheckList checkList;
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
    public GameObject effect;
    public GameObject effectPos;
    public GameObject effectDone;
    public GameObject clickEffect;
    public GameObject effectPhao;
    public GameObject currentPos;
    public GameObject[] den;
    public GameObject[] bongden;
    public GameObject[] dengiuaPos;
    public GameObject[] bonggiuaPos;
    public GameObject[] denphaiPos;
    public GameObject[] bongphaiPos;
    public GameObject[] dentraiPos;
    public GameObject[] bongtraiPos;
    public GameObject[] phaohoa;
    public GameObject[] popupNoi;
    public GameObject[] uiRight;
    public GameObject[] bongtay1;
    public GameObject[] bongtay2;
    public GameObject[] people;
    public GameObject[] iconClick;
    public GameObject[] iconClickPos;
    public GameObject[] iconTroi;
    public GameObject[] iconTroiPos;
    public GameObject[] vong;
    public GameObject[] iconDen;
    public GameObject[] dongdoiPos;
    public GameObject[] healthBar;
    public GameObject[] giamkhaoPos;
    /// <summary>
    /// checkBong limits the praise reaction to one per two seconds. checkDance is true while a
    /// player-triggered move plays. checkPhao stops new beats once BanPhao runs. checkDone stops
    /// the firework loop. checkFirstStep stops Update from moving the guide hand after the first
    /// hit.
    /// </summary>
    bool checkNoi;
    bool checkBong;
    bool checkDance;
    bool checkPhao;
    bool checkDone;
    bool checkFirstStep;
    public Color darkColor;
    public Color brightColor;
    /// <summary>
    /// step1 is the current move index, 0 to 3; it is set in Start and replaced by RandomStep, and
    /// step2 only holds each draw.
    /// </summary>
    int step1;
    int step2;
    int countStep;
    /// <summary>
    /// Set by Dance or DanceDongDoi to the chosen move's length, and reused as the wait for each
    /// phase of that move.
    /// </summary>
    float timeStep;
    /// <summary>
    /// Grows by 0.25 per hit and becomes the y scale of healthBar[1].
    /// </summary>
    float valueHealth;
    SophieLv7 sophie;
    DongDoiPhaiLv7 dongdoiPhai;
    DongDoiTraiLv7 dongdoiTrai;
    GiamKhaoLv4 giamkhao;
    void Start()
    {
        sophie = FindObjectOfType<SophieLv7>();
        dongdoiPhai = FindObjectOfType<DongDoiPhaiLv7>();
        dongdoiTrai = FindObjectOfType<DongDoiTraiLv7>();
        // The int overload of Random.Range excludes its upper bound, so the first move is 0, 1, 2
        // or 3.
        step1 = Random.Range(0, 4);
        giamkhao = FindObjectOfType<GiamKhaoLv4>();
        // The sound icons follow the static SoundManager flag, which needs no instance, before the
        // instance itself is looked up below.
        if(SoundManager.checkSoundOff == false)
        {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        }
        else if (SoundManager.checkSoundOff == true)
        {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }
        sound = FindObjectOfType<SoundManager>();
        finishLevel = FindObjectOfType<FinishLevel>();
        checkList = FindObjectOfType<CheckList>();
        // Stored in PlayerPrefs, so these values persist across scenes and sessions.
        PlayerPrefs.SetInt("nowplay", 7);
        PlayerPrefs.SetInt("LoadLoad", 2);
        // These calls must come after the lookups above, because they use finishLevel and sound.
        finishLevel.countThaoTac = 10;
        StartCoroutine(sound.ChoLau());
        StartCoroutine(PopupNoi());
    }

    // Update is called once per frame
    void Update()
    {
        // Checks only the first four lanes, so iconTroi, vong and iconClick each need at least
        // four entries from the first frame. A gap of exactly 0.9 matches neither branch, and that
        // lane keeps its previous state.
        for(int i = 0; i < 4; i++)
        {
            // Example: an icon at y 3.0 and its ring at y 2.5 differ by 0.5, which is below 0.9,
            // so that iconClick becomes clickable and the ring turns darkColor.
            if(Mathf.Abs(iconTroi[i].transform.position.y - vong[i].transform.position.y) < 0.9f)
            {
                iconClick[i].GetComponent<CircleCollider2D>().enabled = true;
                iconClick[i].GetComponent<Animator>().enabled = true;
                if(checkFirstStep == false)
                {
                    // Until the first hit, the guide hand sits on the current move's icon, not on
                    // lane i.
                    tayhuongdan.transform.position = iconClick[step1].transform.position;
                }
                vong[i].GetComponent<SpriteRenderer>().color = darkColor;
            }
            if (Mathf.Abs(iconTroi[i].transform.position.y - vong[i].transform.position.y) > 0.9f)
            {
                iconClick[i].GetComponent<CircleCollider2D>().enabled = false;
                iconClick[i].GetComponent<Animator>().enabled = false;
                iconClick[i].transform.eulerAngles = Vector3.zero;
                vong[i].GetComponent<SpriteRenderer>().color = brightColor;
            }
        }
    }
    /// <summary>
    /// Intro: after 0.5 s the SophieTalkLv7 sound plays with people[0] in animator state 2. Six
    /// seconds later people[0] returns to state 0 and uiRight[0] slides to uiRight[1].
    /// </summary>
    IEnumerator PopupNoi()
    {
        yield return new WaitForSeconds(0.5f);
        sound.SophieTalkLv7();
        people[0].GetComponent<Animator>().SetInteger("state", 2);
        yield return new WaitForSeconds(6f);
        people[0].GetComponent<Animator>().SetInteger("state", 0);
        sound.MoveItem();
        iTween.MoveTo(uiRight[0].gameObject, iTween.Hash("position", uiRight[1].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
    }
    /// <summary>
    /// z 20 makes ScreenToWorldPoint return the point 20 units in front of Camera.main under the
    /// pointer. Each effect is destroyed after one second, and a camera tagged MainCamera is
    /// required.
    /// </summary>
    public void Click()
    {
        Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 pos = Camera.main.ScreenToWorldPoint(mousePosition);
        GameObject eff = Instantiate(clickEffect, pos, Quaternion.identity);
        Destroy(eff, 1);
    }
    /// <summary>
    /// Each pass picks an independent random pose index for each lamp: den[0] uses the giua arrays,
    /// den[1] the phai arrays and den[2] the trai arrays. Each lamp and the bongden at the same
    /// index tween for 0.5 s, and each den pos array must be as long as its bong partner, since one
    /// index reads both.
    /// </summary>
    public IEnumerator BatDen()
    {
        int randomGiua = Random.Range(0, dengiuaPos.Length);
        int randomPhai = Random.Range(0, denphaiPos.Length);
        int randomTrai = Random.Range(0, dentraiPos.Length);
        iTween.RotateTo(den[0].gameObject, iTween.Hash("rotation", dengiuaPos[randomGiua].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(den[0].gameObject, iTween.Hash("scale", dengiuaPos[randomGiua].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(bongden[0].gameObject, iTween.Hash("position", bonggiuaPos[randomGiua].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(bongden[0].gameObject, iTween.Hash("scale", bonggiuaPos[randomGiua].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
        // Sorting order is copied when the tween starts, not when it ends, so layering changes
        // before the lamp reaches its pose.
        den[0].GetComponent<SpriteRenderer>().sortingOrder = dengiuaPos[randomGiua].GetComponent<SpriteRenderer>().sortingOrder;
        
        iTween.RotateTo(den[1].gameObject, iTween.Hash("rotation", denphaiPos[randomPhai].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(den[1].gameObject, iTween.Hash("scale", denphaiPos[randomPhai].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(bongden[1].gameObject, iTween.Hash("position", bongphaiPos[randomPhai].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(bongden[1].gameObject, iTween.Hash("scale", bongphaiPos[randomPhai].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
        den[1].GetComponent<SpriteRenderer>().sortingOrder = denphaiPos[randomPhai].GetComponent<SpriteRenderer>().sortingOrder;
        
        iTween.RotateTo(den[2].gameObject, iTween.Hash("rotation", dentraiPos[randomTrai].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(den[2].gameObject, iTween.Hash("scale", dentraiPos[randomTrai].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(bongden[2].gameObject, iTween.Hash("position", bongtraiPos[randomTrai].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(bongden[2].gameObject, iTween.Hash("scale", bongtraiPos[randomTrai].transform.localScale, "time", 0.5f, "easetype", iTween.EaseType.linear));
        den[2].GetComponent<SpriteRenderer>().sortingOrder = dentraiPos[randomTrai].GetComponent<SpriteRenderer>().sortingOrder;

       
        yield return new WaitForSeconds(0.5f);
        // The 0.5 s wait equals the tween length, so each pass begins as the last one ends.
        // Nothing here checks checkDone, so the loop runs while this component stays active.
        StartCoroutine(BatDen());
    }
    /// <summary>
    /// Firework loop started by BanPhao: spawns effectPhao at phaohoa[2] and phaohoa[1] with their
    /// rotations, and removes each after 2 s.
    /// </summary>
    public IEnumerator PhaoHoa()
    {
        GameObject eff = Instantiate(effectPhao, phaohoa[2].transform.position, Quaternion.Euler(phaohoa[2].transform.eulerAngles));
        GameObject ef1 = Instantiate(effectPhao, phaohoa[1].transform.position, Quaternion.Euler(phaohoa[1].transform.eulerAngles));
        Destroy(eff, 2f);
        Destroy(ef1, 2f);
        // The int overload excludes 5, so the gap is 3 or 4 seconds; once checkDone is set, the
        // loop ends after the current wait.
        yield return new WaitForSeconds(Random.Range(3, 5));
        if (!checkDone)
        {
            StartCoroutine(PhaoHoa());
        }
    }
    /// <summary>
    /// Hides every bongtay1 and bongtay2 entry, then shows indices countBong and countBong + 5 in
    /// both arrays. Both therefore need at least countBong + 6 entries, and bongtay2 must be at
    /// least as long as bongtay1. Example: countBong 2 shows entries 2 and 7.
    /// </summary>
    public IEnumerator ChangeBong(int countBong)
    {
        Click();
        ok.SetActive(true);
        for (int i = 0; i < bongtay1.Length; i++)
        {
            bongtay1[i].SetActive(false);
            bongtay2[i].SetActive(false);
        }
        bongtay1[countBong].SetActive(true);
        bongtay1[countBong + 5].SetActive(true);
        bongtay2[countBong].SetActive(true);
        bongtay2[countBong + 5].SetActive(true);
        // The first call in a two-second window triggers the smile, the praise sound and the
        // effect. checkBong then stays true until ChangeCheck runs, so later calls in that window
        // show only the effect.
        if (!checkBong)
        {
            checkBong = true;
            people[0].GetComponent<Animator>().SetTrigger("cuoi");
            sound.GirlKhenDep();
            GameObject eff = Instantiate(effect, effectPos.transform.position, Quaternion.identity);
            Destroy(eff, 1f);
            // Invoke finds ChangeCheck by name, so renaming that method would stop the reset.
            Invoke("ChangeCheck", 2f);
            yield return new WaitForSeconds(1f);
        }
        else if(checkBong)
        {
            GameObject eff = Instantiate(effect, effectPos.transform.position, Quaternion.identity);
            Destroy(eff, 1f);
        }
    }
    public void ChangeCheck()
    {
        checkBong = false;
    }
    /// <summary>
    /// Slides uiRight[0] to uiRight[2]. Then brings iconDen[0] to iconDen[1] and enables clicking
    /// only after its 0.3 s move ends.
    /// </summary>
    public IEnumerator ExitChangeBong()
    {
        sound.MoveItem();
        iTween.MoveTo(uiRight[0].gameObject, iTween.Hash("position", uiRight[2].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        sound.MoveItem();
        iTween.MoveTo(iconDen[0].gameObject, iTween.Hash("position", iconDen[1].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.3f);
        iconDen[0].GetComponent<CircleCollider2D>().enabled = true;
        iconDen[0].GetComponent<Animator>().enabled = true;
    }
    /// <summary>
    /// iconDen[0] is locked and moved aside, and people[0] is swapped for people[1] and the Spine
    /// Sophie. The teammates play Sophie's animation names throughout this class, so their
    /// skeletons need animations with the same names.
    /// </summary>
    public IEnumerator DragIconDen()
    {
        Click();
        iconDen[0].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(iconDen[0].gameObject, iTween.Hash("position", iconDen[2].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
        people[0].SetActive(false);
        sophie.GetComponent<MeshRenderer>().enabled = true;
        people[1].SetActive(true);
        iTween.MoveTo(people[3].gameObject, iTween.Hash("position", dongdoiPos[0].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(people[4].gameObject, iTween.Hash("position", dongdoiPos[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        sophie.skeleton.state.SetAnimation(0, sophie.dung, true);
        dongdoiTrai.skeleton.state.SetAnimation(0, sophie.dung, true);
        dongdoiPhai.skeleton.state.SetAnimation(0, sophie.dung, true);
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(BatDen());
        yield return new WaitForSeconds(1f);
        // Needs five iconClick and iconClickPos entries here, while Update only ever enables the
        // first four.
        for(int i = 0; i < 5; i++)
        {
            iTween.MoveTo(iconClick[i].gameObject, iTween.Hash("position", iconClickPos[i].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        }
        yield return new WaitForSeconds(1f);
        healthBar[0].SetActive(true);
        loa.GetComponent<Animator>().enabled = true;
        StartCoroutine(MoveIcon());
    }
    /// <summary>
    /// Draws until the result differs from step1, so the same move never comes twice in a row; each
    /// draw succeeds with chance 3 in 4.
    /// </summary>
    public void RandomStep()
    {

        while (true)
        {
            step2 = Random.Range(0, 4);
            if (step2 != step1)
            {
                step1 = step2;
                break;
            }
        }
    }
    /// <summary>
    /// One beat: vong[step1] shows while iconTroi[step1] travels to iconClick[step1] for 1.9 s. The
    /// 2 s wait lets that move finish before the ring hides and the icon snaps back.
    /// </summary>
    public IEnumerator MoveIcon()
    {
        vong[step1].SetActive(true);
        iTween.MoveTo(iconTroi[step1].gameObject, iTween.Hash("position", iconClick[step1].transform.position, "time", 1.9f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(2f);
        vong[step1].SetActive(false);
        iconTroi[step1].transform.position = iconTroiPos[step1].transform.position;
        // If the player hit in time, DanceStep has set checkDance and this chain ends here,
        // because DanceStep schedules the next beat. Otherwise the teammates perform the move
        // alone.
        if (!checkDance)
        {
            tayhuongdan.transform.position = muitenhuongdan.transform.position;
            DanceDongDoi(step1);
            // Example: step 3 sets timeStep to 3.53, so a missed beat lasts 2 + 3.53 + 1 seconds
            // before the next MoveIcon.
            yield return new WaitForSeconds(timeStep);
            dongdoiTrai.skeleton.state.SetAnimation(0, sophie.dung, true);
            dongdoiPhai.skeleton.state.SetAnimation(0, sophie.dung, true);
            RandomStep();
            yield return new WaitForSeconds(1f);
            if (checkPhao == false)
            {
                StartCoroutine(MoveIcon());
                
            }
        }
    }
    /// <summary>
    /// Sets people[1]'s state to 1, 2, 4 or 5 for steps 0 to 3, plays the move on all three
    /// skeletons and sets timeStep; any other step changes nothing and leaves the previous
    /// timeStep.
    /// </summary>
    public void Dance(int step)
    {
        if(step == 0)
        {
            people[1].GetComponent<Animator>().SetInteger("state", 1);
            sophie.skeleton.state.SetAnimation(0, sophie.vaytay, true);
            dongdoiTrai.skeleton.state.SetAnimation(0, sophie.vaytay, true);
            dongdoiPhai.skeleton.state.SetAnimation(0, sophie.vaytay, true);
            timeStep = 2.33f;
        }
        else if (step == 1)
        {
            people[1].GetComponent<Animator>().SetInteger("state", 2);
            sophie.skeleton.state.SetAnimation(0, sophie.nhay, true);
            dongdoiTrai.skeleton.state.SetAnimation(0, sophie.nhay,true);
            dongdoiPhai.skeleton.state.SetAnimation(0, sophie.nhay, true);
            timeStep = 1.67f;
        }
        else if (step == 2)
        {
            people[1].GetComponent<Animator>().SetInteger("state", 4);
            sophie.skeleton.state.SetAnimation(0, sophie.dachan, true);
            dongdoiTrai.skeleton.state.SetAnimation(0, sophie.dachan, true);
            dongdoiPhai.skeleton.state.SetAnimation(0, sophie.dachan, true);
            timeStep = 2.33f;
        }
        else if (step == 3)
        {
            people[1].GetComponent<Animator>().SetInteger("state", 5);
            sophie.skeleton.state.SetAnimation(0, sophie.lactay, true);
            dongdoiTrai.skeleton.state.SetAnimation(0, sophie.lactay, true);
            dongdoiPhai.skeleton.state.SetAnimation(0, sophie.lactay, true);
            timeStep = 3.53f;
        }
    }
    /// <summary>
    /// Same table as Dance, applied to the two teammates only; MoveIcon uses it for a missed beat.
    /// </summary>
    public void DanceDongDoi(int step)
    {
        if (step == 0)
        {
            dongdoiTrai.skeleton.state.SetAnimation(0, sophie.vaytay, true);
            dongdoiPhai.skeleton.state.SetAnimation(0, sophie.vaytay, true);
            timeStep = 2.33f;
        }
        else if (step == 1)
        {
            dongdoiTrai.skeleton.state.SetAnimation(0, sophie.nhay, true);
            dongdoiPhai.skeleton.state.SetAnimation(0, sophie.nhay, true);
            timeStep = 1.67f;
        }
        else if (step == 2)
        {
            dongdoiTrai.skeleton.state.SetAnimation(0, sophie.dachan, true);
            dongdoiPhai.skeleton.state.SetAnimation(0, sophie.dachan, true);
            timeStep = 2.33f;
        }
        else if (step == 3)
        {
            dongdoiTrai.skeleton.state.SetAnimation(0, sophie.lactay, true);
            dongdoiPhai.skeleton.state.SetAnimation(0, sophie.lactay, true);
            timeStep = 3.53f;
        }
    }
    public IEnumerator DanceStep()
    {
        tayhuongdan.SetActive(false);
        tuong.GetComponent<BoxCollider2D>().enabled = true;
        // These flags stop Update from moving the guide hand and make the pending MoveIcon end
        // instead of scheduling another beat.
        checkFirstStep = true;
        checkDance = true;
        countStep += 1;
        valueHealth += 0.25f;
        Click();
        Dance(step1);
        // The bar grows only for the first four hits, giving y scales 0.25, 0.5, 0.75 and 1.0;
        // later hits still raise valueHealth.
        if(countStep < 5)
            iTween.ScaleTo(healthBar[1].gameObject, new Vector3(1, valueHealth, 1f), 0.3f);

        GameObject eff = Instantiate(effect, Vector3.zero, Quaternion.identity);
        Destroy(eff, 1f);
        yield return new WaitForSeconds(timeStep);
        // rotation.y is the quaternion component: 0 when facing forward, nonzero after a 180
        // degree turn about y. Each hit therefore flips people[1] and people[2] halfway through
        // the move.
        if (people[1].transform.rotation.y != 0)
        {
            people[1].transform.eulerAngles = Vector3.zero;
            people[2].transform.eulerAngles = Vector3.zero;
        }
        else if (people[1].transform.rotation.y == 0)
        {
            people[1].transform.eulerAngles = new Vector3(0,180,0);
            people[2].transform.eulerAngles = new Vector3(0, 180, 0);
        }
        // The move lasts twice timeStep, for example 4.66 s for step 0.
        yield return new WaitForSeconds(timeStep);
        // Only the fourth hit makes phaohoa[0] clickable.
        if (countStep == 4)
        {
            phaohoa[0].GetComponent<CircleCollider2D>().enabled = true;
            phaohoa[0].GetComponent<Animator>().enabled = true;
        }
        tuong.GetComponent<BoxCollider2D>().enabled = false;
        dongdoiTrai.skeleton.state.SetAnimation(0, sophie.dung, true);
        dongdoiPhai.skeleton.state.SetAnimation(0, sophie.dung, true);
        people[1].GetComponent<Animator>().SetInteger("state", 0);
        sophie.skeleton.state.SetAnimation(0, sophie.dung, true);
        RandomStep();
        yield return new WaitForSeconds(1f);
        checkDance = false;
        if (checkPhao == false)
        {
            StartCoroutine(MoveIcon());
        }
    }
    /// <summary>
    /// After 2 s each iconClick i moves to iconClickPos[i + 5], so iconClickPos needs
    /// iconClick.Length + 5 entries. giamkhaoPos[0] then moves onto giamkhaoPos[1] and the giamkhao
    /// animations play.
    /// </summary>
    public IEnumerator BanPhao()
    {
        checkPhao = true;
        StartCoroutine(PhaoHoa());
        tuong.GetComponent<BoxCollider2D>().enabled = true;
        yield return new WaitForSeconds(2f);
        for(int i = 0; i < iconClick.Length; i++)
        {
            iTween.MoveTo(iconClick[i].gameObject, iTween.Hash("position", iconClickPos[i + 5].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        yield return new WaitForSeconds(0.5f);
        tuong.GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(giamkhaoPos[0].gameObject, iTween.Hash("position", giamkhaoPos[1].transform.position, "time", 1, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(3f);
        giamkhaoPos[1].SetActive(true);
        giamkhao.skeleton.state.SetAnimation(0, giamkhao.cambien, true);
        yield return new WaitForSeconds(5f);
        // Level 8 is saved before the finish effects, and checkDone ends the firework loop after
        // its current wait.
        PlayerPrefs.SetInt("level8", 8);
        checkDone = true;
        giamkhao.skeleton.state.SetAnimation(0, giamkhao.ngoi, true);
        yield return new WaitForSeconds(1f);
        effectDone.SetActive(true);
        background.SetActive(true);
        StartCoroutine(checkList.Stick(6));
        yield return new WaitForSeconds(4f);
        // FinishDone starts 15.5 s after BanPhao begins: 2 + 0.5 + 3 + 5 + 1 + 4.
        StartCoroutine(finishLevel.FinishDone());
    }
}
