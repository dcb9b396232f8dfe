/*
 * Runs level 6 and its photo step. Start syncs the sound icons with the static SoundManager flag,
 * finds the scene's helpers and stores progress in PlayerPrefs. It then runs PopupNoi, which plays
 * people[1]'s talk, shrinks the popup, slides in three icons and enables the bags. TakePic,
 * SavePic and ExitPic form the photo flow: TakePic captures the screen and enables the save and
 * exit buttons, and the other two close the frame. LucyLv6 reads and writes the public flags
 * checkFirst and checkThay, and Click spawns the tap effect for both classes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level6Manager : MonoBehaviour {

    #region Variables
    FinishLevel finishLevel;
    CheckList checkList;
    public SoundManager sound;
    public GameObject background;
    public GameObject manden;
    public GameObject tayhuongdan;
    public GameObject muitenhuongdan;
    public GameObject soundOff;
    public GameObject soundOn;
    public GameObject display;
    public GameObject effect;
    public GameObject effectDone;
    public GameObject clickEffect;
    public GameObject takePicture;
    public GameObject khunghinh;
    public GameObject exitPic;
    public GameObject savePic;
    public GameObject[] popupNoi;
    public GameObject[] people;
    public GameObject[] iconRight;
    public GameObject[] bag;
    bool checkNoi;
    /// <summary>
    /// LucyLv6 sets this true once uiLeft[0] has slid into place and false again in ChangePeople,
    /// so the panel slides in once per switch of character.
    /// </summary>
    public bool checkFirst;
    /// <summary>
    /// The first item change of any kind sets this true, and that same change activates
    /// takePicture, so the photo button appears after the first change.
    /// </summary>
    public bool checkThay;
    #endregion

    #region StartFunctions

    void Start () {

        // checkSoundOff is static, so it can be read before the SoundManager instance is looked up
        // below.
        if (!SoundManager.checkSoundOff) {
            soundOff.SetActive(false);
            soundOn.SetActive(true);
        } 
        else if (SoundManager.checkSoundOff) {
            soundOff.SetActive(true);
            soundOn.SetActive(false);
        }

        sound = FindObjectOfType<SoundManager>();
        finishLevel = FindObjectOfType<FinishLevel>();
        checkList = FindObjectOfType<CheckList>();

        PlayerPrefs.SetInt("nowplay", 6);
        PlayerPrefs.SetInt("LoadLoad", 2);

        // finishLevel must be found above: FindObjectOfType returns null when no FinishLevel
        // exists, and this line would then throw.
        finishLevel.countThaoTac = 10;

        StartCoroutine(sound.ChoLau());
        StartCoroutine(PopupNoi());
    }
    #endregion


    /// <summary>
    /// Timing runs 0.5 s, then 7 s of people[1] in state 2, then 1 s after the popup starts
    /// shrinking, then three 0.2 s steps, so icons become tappable about 9.1 s after Start.
    /// </summary>
    IEnumerator PopupNoi() {
        yield return new WaitForSeconds(0.5f);

        people[1].GetComponent<Animator>().SetInteger("state", 2);
        sound.LucyTalkLv6();

        yield return new WaitForSeconds(7);

        people[1].GetComponent<Animator>().SetInteger("state", 0);
        iTween.ScaleTo(popupNoi[0].gameObject, iTween.Hash("scale", Vector3.zero,
                                                            "time", .5f,
                                                            "easetype", iTween.EaseType.linear));
        sound.ZoomIn();

        yield return new WaitForSeconds(1);

        // Each of the first three icons moves onto the position of the entry three places later,
        // so iconRight needs at least six entries: 0–2 move and 3–5 are target markers.
        for (int i = 0; i < 3; i++) {
            iTween.MoveTo(iconRight[i].gameObject, iTween.Hash("position", iconRight[i + 3].transform.position,
                                                               "time", .5f,
                                                               "easetype", iTween.EaseType.easeOutBounce));
            sound.MoveItem();

            yield return new WaitForSeconds(.2f);

        }

        // Colliders and animators turn on only after all three slides have started, so nothing can
        // be tapped during the talk.
        for (int i = 0; i < 3; i++) {
            iconRight[i].GetComponent<CircleCollider2D>().enabled = true;
            iconRight[i].GetComponent<Animator>().enabled = true;
        }

        // bag[0] and bag[2] become clickable, while bag[1] only gets its animator.
        bag[0].GetComponent<BoxCollider2D>().enabled = true;
        bag[2].GetComponent<BoxCollider2D>().enabled = true;
        bag[1].GetComponent<Animator>().enabled = true;
    }

    public void Click()
    {
        // The z of 20 sets how far in front of the main camera the screen point is projected.
        Vector3 point = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20.0f);
        Vector3 pos = Camera.main.ScreenToWorldPoint(point);
        GameObject eff = Instantiate(clickEffect, pos, Quaternion.identity);
        // Each effect removes itself after 1 s, so repeated taps do not pile up objects.
        Destroy(eff, 1.0f);
    }

    public IEnumerator TakePic() {

        Click();

        // The photo button and display are hidden before capture so they stay out of the
        // screenshot. The 0.1 s wait lets frames render without them first.
        takePicture.GetComponent<CircleCollider2D>().enabled = false;
        takePicture.GetComponent<SpriteRenderer>().enabled = false;
        sound.TakePic();
        display.SetActive(false);

        yield return new WaitForSeconds(0.1f);

        TakePicture.Take.CaptureScreen();

        yield return new WaitForSeconds(0.1f);

        background.SetActive(true);
        // The frame grows over 1 s. Save and exit are enabled only after the matching 1 s wait, so
        // they cannot be hit while it animates.
        iTween.ScaleTo(khunghinh.gameObject, new Vector3(1f, 1f, 1f), 1f);

        yield return new WaitForSeconds(1f);

        savePic.GetComponent<BoxCollider2D>().enabled = true;
        exitPic.GetComponent<BoxCollider2D>().enabled = true;
    }

    public IEnumerator SavePic() {
        Click();

        sound.SuccessOne();

        // Both buttons are disabled first so a second tap cannot save twice or exit during the
        // save.
        savePic.GetComponent<BoxCollider2D>().enabled = false;
        exitPic.GetComponent<BoxCollider2D>().enabled = false;

        iTween.ScaleTo(khunghinh.gameObject, Vector3.zero, 1f);

        PlayerPrefs.SetInt("level7", 7);
        TakePicture.Take.save();
        effectDone.SetActive(true);

        yield return new WaitForSeconds(2);

        // FinishDone starts 2 s after the save, while effectDone is still shown.
        StartCoroutine(finishLevel.FinishDone());
    }

    /// <summary>
    /// Reverses TakePic: it restores the display and photo button, closes the frame and hides the
    /// background, so another photo can be taken.
    /// </summary>
    public void ExitPic() {

        Click();

        display.SetActive(true);

        savePic.GetComponent<BoxCollider2D>().enabled = false;
        exitPic.GetComponent<BoxCollider2D>().enabled = false;

        iTween.ScaleTo(khunghinh.gameObject, Vector3.zero, 1f);

        takePicture.GetComponent<SpriteRenderer>().enabled = true;
        takePicture.GetComponent<CircleCollider2D>().enabled = true;

        background.SetActive(false);
    }
}
