/*
 * Runs level 8 as a chain of coroutines, where each stage's finishing coroutine unlocks the next
 * set of draggable objects by turning on their colliders and animators. Outside code calls the
 * public methods in pairs: a Drag* method when an object is picked up, then either a MoveBack*
 * coroutine on a miss or a placing coroutine on a hit. The stages run in order: rac into thungrac,
 * bong into hop, choi over vetban, chaucay onto chaucayPos, manhloa into miengghep, then tovit on
 * oc. The counters countRac, countChauDone and countLoa decide when a stage is complete, and VanOc
 * ends the level through CheckList and FinishLevel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level8Manager: MonoBehaviour
{

    /// <summary>
    /// Both are looked up in Start, so Start must run before any coroutine here uses them;
    /// finishLevel gets countThaoTac and FinishDone, and checkList gets Stick(5) at the end.
    /// </summary>
    FinishLevel finishLevel;
    CheckList checkList;
    /// <summary>
    /// Public, but Start overwrites it with FindObjectOfType, so any value assigned in the
    /// Inspector is replaced.
    /// </summary>
    public SoundManager sound;

    public GameObject background;
    public GameObject manden;
    public GameObject tayhuongdan, muitenhuongdan;
    public GameObject soundOff, soundOn;
    public GameObject effect, effectDone, clickEffect;

    /// <summary>
    /// In most of these arrays, index 0 is the object that moves and the higher indices only supply
    /// positions or rotations for iTween targets. For example, lucy[1] and lucy[2] are two stops
    /// for lucy[0], and chaucay[2] is the shared start point for chaucay[0] and chaucay[1].
    /// </summary>
    public GameObject[] lucy, evan, thungrac, napRacPos, rac, racPos, hop, naphopPos, bong, choi, vetban, vetbanPos, sualoa, manhloa, manhloaPos, miengghep, tovit, oc, chaucay, chaucayPos;

    /// <summary>
    /// Each counts pieces placed in its stage; the stage finishes when the counter reaches exactly
    /// 4.
    /// </summary>
    int countRac, countLoa;
    /// <summary>
    /// countChau is read as the index of the chaucay being dragged in DragChauCay, MoveBackChauCay
    /// and XepCay, but nothing in this class assigns it, so it must be set before those run.
    /// countChauDone counts placed chaucay, and the stage finishes at 2.
    /// </summary>
    public int countChau, countChauDone;

    void Start()
    {
        // The icons depend only on the static checkSoundOff flag, so they can be set before the
        // sound instance is found below.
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
        sound = FindObjectOfType<SoundManager>();
        finishLevel = FindObjectOfType<FinishLevel>();
        checkList = FindObjectOfType<CheckList>();
        // Stores the current level and a LoadLoad value of 2 in PlayerPrefs as soon as the scene
        // starts.
        PlayerPrefs.SetInt("nowplay", 8);
        PlayerPrefs.SetInt("LoadLoad", 2);
        finishLevel.countThaoTac = 10;
        // ChoLau and PopupNoi run side by side; Start does not wait for either.
        StartCoroutine(sound.ChoLau());
        StartCoroutine(PopupNoi());
    }

    IEnumerator PopupNoi()
    {
        // The intro takes about 15.1 s before thungrac appears (0.5 + 0.5 + 6.6 + 0.5 + 6 + 0.5 +
        // 0.5), and nothing is draggable until it ends.
        yield return new WaitForSeconds(0.5f);
        sound.MoveItem();
        iTween.MoveTo(lucy[0].gameObject, iTween.Hash("position", lucy[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        sound.LucyTalkLv8();
        // Animator state 2 is held during the spoken line and reset to 0 after the fixed wait. The
        // waits are hard-coded, so they must match the clip lengths.
        lucy[0].GetComponent<Animator>().SetInteger("state", 2);
        yield return new WaitForSeconds(6.6f);
        sound.MoveItem();
        lucy[0].GetComponent<Animator>().SetInteger("state", 0);
        iTween.MoveTo(evan[0].gameObject, iTween.Hash("position", evan[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        sound.EvanTalkLv8();
        evan[0].GetComponent<Animator>().SetInteger("state", 2);
        yield return new WaitForSeconds(6f);
        sound.MoveItem();
        evan[0].GetComponent<Animator>().SetInteger("state", 0);
        iTween.MoveTo(lucy[0].gameObject, iTween.Hash("position", lucy[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(evan[0].gameObject, iTween.Hash("position", evan[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        sound.MoveItem();
        //Hien thung rac len
        iTween.MoveTo(thungrac[0].gameObject, iTween.Hash("position", thungrac[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        sound.ZoomOut();
        // Steps thungrac[3] through each napRacPos pose in order, 0.3 s per step; DonRac later
        // replays the same poses in reverse.
        for(int i= 0; i < napRacPos.Length; i++)
        {
            iTween.MoveTo(thungrac[3].gameObject, iTween.Hash("position", napRacPos[i].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(thungrac[3].gameObject, iTween.Hash("rotation", napRacPos[i].transform.eulerAngles, "time", 0.3f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.3f);
        }
        // This is the point where the rac stage becomes playable.
        thungrac[0].GetComponent<Animator>().enabled = true;
        for (int i = 0; i < rac.Length; i++)
        {
            rac[i].GetComponent<Animator>().enabled = true;
            rac[i].GetComponent<CircleCollider2D>().enabled = true;
        }
    }

    public void Click()
    {
        // The z value of 20 is the distance in front of the camera, so the effect lands on that
        // plane under the cursor.
        Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20f);
        Vector3 inputPos = Camera.main.ScreenToWorldPoint(mousePosition);
        GameObject effClick = Instantiate(clickEffect, inputPos, Quaternion.identity);
        Destroy(effClick, 1f);
    }

    public void DragRac(int count)
    {
        Click();
        // Raises the piece 5 sorting steps so it draws above the others while dragged. MoveBackRac
        // or DonRac must take those 5 steps back.
        SpriteRenderer sp = rac[count].GetComponent<SpriteRenderer>(); // up layer
        sp.sortingOrder += 5;
        rac[count].GetComponent<Animator>().enabled = false;
        // Turns off the other pieces' colliders so only one rac can be held at a time.
        for (int i = 0; i < rac.Length; i++)
        {
            if(i != count)
            {
                rac[i].GetComponent<CircleCollider2D>().enabled = false;
            }
        }
        // The hint is placed on the thungrac target so the player sees where to drop the piece.
        tayhuongdan.transform.position = thungrac[1].transform.position;
        tayhuongdan.SetActive(true);
    }

    public IEnumerator MoveBackRac(int count)
    {
        tayhuongdan.SetActive(false);
        sound.MoveItem();
        // The collider stays off during the 0.3 s return, so the piece cannot be grabbed again
        // while it is still moving.
        rac[count].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(rac[count].gameObject, racPos[count].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        SpriteRenderer sp = rac[count].GetComponent<SpriteRenderer>(); // down layer
        sp.sortingOrder -= 5;
        // Re-enables only the pieces that sit at home, within 0.2 on x. A piece already put away
        // rests at thungrac[5], so it fails this test and stays locked.
        for(int i =0; i <rac.Length;i++)
        {
            if(Mathf.Abs(rac[i].transform.position.x - racPos[i].transform.position.x) < 0.2f)
            {
                rac[i].GetComponent<CircleCollider2D>().enabled = true;
                rac[i].GetComponent<Animator>().enabled = true;
            }
        }
    }

    public IEnumerator DonRac(int count)
    {
        rac[count].GetComponent<CircleCollider2D>().enabled = false;
        // The counter goes up before the animation runs, so the stage check below sees this piece
        // already counted.
        countRac++;
        sound.ZoomIn();
        // The drop happens in two legs: first to thungrac[4] while the piece is still drawn on
        // top, then the sorting order is lowered and it moves to thungrac[5], so it passes behind
        // thungrac on the way in.
        iTween.MoveTo(rac[count].gameObject, iTween.Hash("position", thungrac[4].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateBy(rac[count].gameObject, new Vector3(0, 0, 10f), 1);
        yield return new WaitForSeconds(0.5f);
        SpriteRenderer sp = rac[count].GetComponent<SpriteRenderer>(); // down layer
        sp.sortingOrder -= 5;
        iTween.MoveTo(rac[count].gameObject, iTween.Hash("position", thungrac[5].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // The piece is hidden by zero scale, but its position stays at thungrac[5], which keeps it
        // out of the home test below.
        rac[count].transform.localScale = Vector3.zero;
        sound.SuccessOne();
        for(int i =0; i < rac.Length;i++)
        {
            // Same home test as in MoveBackRac, but with a 0.1 tolerance.
            if(Mathf.Abs(rac[i].transform.position.x - racPos[i].transform.position.x) < 0.1)
            {
                rac[i].GetComponent<CircleCollider2D>().enabled = true;
                rac[i].GetComponent<Animator>().enabled = true;
            }
        }
        // On the fourth placed piece, thungrac stops taking drops, the poses replay in reverse,
        // thungrac moves to thungrac[2], and hop comes in.
        if(countRac == 4)
        {
            thungrac[0].GetComponent<BoxCollider2D>().enabled = false;
            GameObject eff = Instantiate(effect, Vector3.zero, Quaternion.identity);
            Destroy(eff, 2f);
            yield return new WaitForSeconds(1f);
            thungrac[0].GetComponent<Animator>().enabled = false;
            // Walking napRacPos from last to first undoes the opening sequence from PopupNoi.
            for (int i = napRacPos.Length - 1; i >= 0; i--)
            {
                iTween.MoveTo(thungrac[3].gameObject, iTween.Hash("position", napRacPos[i].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
                iTween.RotateTo(thungrac[3].gameObject, iTween.Hash("rotation", napRacPos[i].transform.eulerAngles, "time", 0.3f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.3f);
            }
            yield return new WaitForSeconds(0.7f);
            sound.MoveItem();
            iTween.MoveTo(thungrac[0].gameObject, iTween.Hash("position", thungrac[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.5f);
            sound.MoveItem();
            // Hien Hop chua bong len
            iTween.MoveTo(hop[0].gameObject, iTween.Hash("position", hop[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(0.5f);
            sound.ZoomOut();
            // Opens hop the same way, stepping hop[3] through naphopPos; CatBong replays these
            // poses in reverse.
            for (int i = 0; i <naphopPos.Length; i++)
            {
                iTween.MoveTo(hop[3].gameObject, iTween.Hash("position", naphopPos[i].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
                iTween.RotateTo(hop[3].gameObject, iTween.Hash("rotation", naphopPos[i].transform.eulerAngles, "time", 0.3f, "easetype", iTween.EaseType.linear));
                yield return new WaitForSeconds(0.3f);
            }
            // bong[0] is the only object unlocked for this stage.
            bong[0].GetComponent<Animator>().enabled = true;
            bong[0].GetComponent<CircleCollider2D>().enabled = true;
        }
    }

    public void DragBong()
    {
        Click();
        SpriteRenderer sp = bong[0].GetComponent<SpriteRenderer>(); // up layer
        sp.sortingOrder += 5;
        bong[0].GetComponent<Animator>().enabled = false;
        // The hint points at hop[1], the position hop[0] moved to.
        tayhuongdan.transform.position = hop[1].transform.position;
        tayhuongdan.SetActive(true);
    }

    public IEnumerator MoveBackBong()
    {
        tayhuongdan.SetActive(false);
        sound.MoveItem();
        bong[0].GetComponent<CircleCollider2D>().enabled = false;
        // bong[1] is bong[0]'s home position.
        iTween.MoveTo(bong[0].gameObject, bong[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        SpriteRenderer sp = bong[0].GetComponent<SpriteRenderer>(); // down layer
        sp.sortingOrder -= 5;
        bong[0].GetComponent<Animator>().enabled = true;
        bong[0].GetComponent<CircleCollider2D>().enabled = true;
    }

    public IEnumerator CatBong()
    {
        sound.ZoomIn();
        bong[0].GetComponent<CircleCollider2D>().enabled = false;
        // hop stops accepting drops once the catch starts, so the stage runs only once.
        hop[0].GetComponent<BoxCollider2D>().enabled = false;
        // Two legs, as in DonRac: to hop[4] while drawn on top, then lowered and moved to hop[5].
        iTween.MoveTo(bong[0].gameObject, iTween.Hash("position", hop[4].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        SpriteRenderer sp = bong[0].GetComponent<SpriteRenderer>(); // down layer
        sp.sortingOrder -= 5;
        iTween.MoveTo(bong[0].gameObject, iTween.Hash("position", hop[5].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        for (int i = naphopPos.Length - 1; i >= 0; i--)
        {
            iTween.MoveTo(hop[3].gameObject, iTween.Hash("position", naphopPos[i].transform.position, "time", 0.3f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(hop[3].gameObject, iTween.Hash("rotation", naphopPos[i].transform.eulerAngles, "time", 0.3f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(0.3f);
        }
        // bong is hidden by zero scale only after the naphopPos poses have been replayed in
        // reverse.
        bong[0].transform.localScale = Vector3.zero;
        GameObject eff = Instantiate(effect, Vector3.zero, Quaternion.identity);
        Destroy(eff, 2f);
        yield return new WaitForSeconds(0.7f);
        sound.MoveItem();
        iTween.MoveTo(hop[0].gameObject, iTween.Hash("position", hop[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        sound.MoveItem();
        iTween.MoveTo(choi[0].gameObject, iTween.Hash("position", choi[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.5f);
        // The hint is only moved here; it is still visible because DragBong showed it and nothing
        // since has hidden it.
        tayhuongdan.transform.position = choi[1].transform.position;
        choi[0].GetComponent<BoxCollider2D>().enabled = true;
    }

    public void DragChoi()
    {
        Click();
        SpriteRenderer sp = choi[0].GetComponent<SpriteRenderer>(); // up layer
        sp.sortingOrder += 5;
        choi[0].GetComponent<Animator>().enabled = false;
        tayhuongdan.SetActive(false);
        // The loop length comes from vetbanPos, but vetban is indexed with the same i, so vetban
        // needs at least as many entries.
        for (int i = 0; i < vetbanPos.Length; i++)
        {
            vetbanPos[i].SetActive(true);
            vetban[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    public IEnumerator MoveBackChoi()
    {
        for (int i = 0; i < vetbanPos.Length; i++)
        {
            vetbanPos[i].SetActive(false);
            vetban[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        // The animator is turned off again even though DragChoi already did so; choi[0]'s animator
        // is never turned back on in this class.
        choi[0].GetComponent<Animator>().enabled = false;
        sound.MoveItem();
        choi[0].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(choi[0].gameObject, choi[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        SpriteRenderer sp = choi[0].GetComponent<SpriteRenderer>(); // down layer
        sp.sortingOrder -= 5;
        // Unlike the other MoveBack coroutines, this one has no home-position check, because choi
        // has only one draggable object.
        choi[0].GetComponent<BoxCollider2D>().enabled = true;
    }

    public IEnumerator LauSan()
    {
        // Same cleanup as MoveBackChoi. choi's sorting order is not lowered here, so it stays 5
        // steps up after it moves to choi[2].
        for (int i = 0; i < vetbanPos.Length; i++)
        {
            vetbanPos[i].SetActive(false);
            vetban[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        choi[0].GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(choi[0].gameObject, iTween.Hash("position", choi[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        sound.MoveItem();
        // Both chaucay[0] and chaucay[1] move to the single point chaucay[2], so they start
        // stacked. The home tests later compare against chaucay[2]'s x.
        for (int i = 0; i < 2; i++)
        {
            iTween.MoveTo(chaucay[i].gameObject, iTween.Hash("position", chaucay[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        yield return new WaitForSeconds(1f);
        //tay huong dan
        tayhuongdan.transform.position = chaucay[2].transform.position;
        tayhuongdan.SetActive(true);
        for (int i = 0; i < 2; i++)
        {
            chaucay[i].GetComponent<CircleCollider2D>().enabled = true;
            chaucay[i].GetComponent<Animator>().enabled = true;
        }
    }

    public void DragChauCay()
    {
        tayhuongdan.SetActive(false);
        SpriteRenderer sp = chaucay[countChau].GetComponent<SpriteRenderer>(); // up layer
        sp.sortingOrder += 5;
        // Shows both target slots chaucayPos[0] and chaucayPos[1], and locks every chaucay except
        // the one at countChau.
        for (int i = 0; i < 2; i++)
        {
            chaucayPos[i].SetActive(true);
            chaucay[i].GetComponent<Animator>().enabled = false;
            if(i != countChau)
            {
                chaucay[i].GetComponent<CircleCollider2D>().enabled = false;
            }
        }
    }

    public IEnumerator MoveBackChauCay()
    {
        for(int i = 0; i < 2; i++)
        {
            chaucayPos[i].SetActive(false);
        }
        sound.MoveItem();
        chaucay[countChau].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(chaucay[countChau].gameObject, chaucay[2].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        SpriteRenderer sp = chaucay[countChau].GetComponent<SpriteRenderer>(); // down layer
        sp.sortingOrder -= 5;
        tayhuongdan.SetActive(true);
        for (int i=0; i < 2;i++)
        {
            // A chaucay still at chaucay[2] (within 0.1 on x) has not been placed yet, so it is
            // unlocked again.
            if (Mathf.Abs(chaucay[i].transform.position.x - chaucay[2].transform.position.x) < 0.1f)
            {
                chaucay[i].GetComponent<CircleCollider2D>().enabled = true;
                chaucay[i].GetComponent<Animator>().enabled = true;
            }
        }
    }

    public IEnumerator XepCay(int count)
    {
        for (int i = 0; i < 2; i++)
        {
            chaucayPos[i].SetActive(false);
        }
        // The count goes up right away, so the branch below already includes this placement.
        countChauDone++;
        sound.MoveItem();
        chaucay[countChau].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(chaucay[countChau].gameObject, iTween.Hash("position", chaucayPos[count].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        GameObject eff = Instantiate(effect, chaucayPos[count].transform.position, Quaternion.identity);
        Destroy(eff, 2f);
        // The moved chaucay and the slot it filled are both hidden, by renderer and by zero scale.
        // chaucayPos[count + 2] is then shown in their place, so slot 0 pairs with chaucayPos[2]
        // and slot 1 with chaucayPos[3].
        chaucay[countChau].GetComponent<SpriteRenderer>().enabled = false;
        chaucay[countChau].transform.localScale = Vector3.zero;
        chaucayPos[count].GetComponent<SpriteRenderer>().enabled = false;
        chaucayPos[count].transform.localScale = Vector3.zero;
        chaucayPos[count + 2].SetActive(true);
        // Example: countChau = 1 dropped on slot 0 gives countChauDone = 1. chaucay[0] is still at
        // chaucay[2], so only it is unlocked again.
        if (countChauDone < 2)
        {
            yield return new WaitForSeconds(0.5f);
            for (int i = 0; i < 2; i++)
            {
                if (Mathf.Abs(chaucay[i].transform.position.x - chaucay[2].transform.position.x) < 0.1f)
                {
                    chaucay[i].GetComponent<CircleCollider2D>().enabled = true;
                    chaucay[i].GetComponent<Animator>().enabled = true;
                }
            }
        }
        else if (countChauDone == 2)
        {
            yield return new WaitForSeconds(2f);
            //Hien thung chua manh loa len
            iTween.ScaleTo(sualoa[0].gameObject, iTween.Hash("scale", new Vector3(1f, 1f, 1f),  "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            sound.ZoomOut();
            yield return new WaitForSeconds(1f);
            // The count of 4 is fixed, so manhloa and manhloaPos each need at least 4 entries.
            // Pieces appear 0.2 s apart and all four unlock together after the last one.
            for (int i = 0; i < 4; i++)
            {
                manhloa[i].transform.position = manhloaPos[i].transform.position;
                manhloa[i].SetActive(true);
                yield return new WaitForSeconds(0.2f);
            }
            sound.SuccessOne();
            for (int i = 0; i < 4; i++)
            {
                manhloa[i].GetComponent<CircleCollider2D>().enabled = true;
                manhloa[i].GetComponent<Animator>().enabled = true;
            }
        }
    }

    public void DragManhGhep(int count)
    {
        Click();
        SpriteRenderer sp = manhloa[count].GetComponent<SpriteRenderer>(); // up layer
        sp.sortingOrder += 5;
        // Every manhloa animator is paused, not only the dragged one; the home test in
        // MoveBackManhLoa or GhepLoa turns the unplaced ones back on.
        for (int i = 0; i < manhloa.Length; i++)
        {
            manhloa[i].GetComponent<Animator>().enabled = false;
            if(i != count) {
                manhloa[i].GetComponent<CircleCollider2D>().enabled = false;
            }
            
        }
        // Only the matching miengghep collider is turned on, so a piece can land only in the
        // socket with its own index.
        miengghep[count].GetComponent<CircleCollider2D>().enabled = true;
    }

    public IEnumerator MoveBackManhLoa(int count)
    {
        sound.MoveItem();
        manhloa[count].GetComponent<CircleCollider2D>().enabled = false;
        // The socket is closed again so a later drag of another piece cannot hit it.
        miengghep[count].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(manhloa[count].gameObject, manhloaPos[count].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        SpriteRenderer sp = manhloa[count].GetComponent<SpriteRenderer>(); // down layer
        sp.sortingOrder -= 5;
        for (int i = 0; i < 4; i++)
        {
            // This home test uses y, not x as the earlier stages do, with a 0.1 tolerance.
            if (Mathf.Abs(manhloa[i].transform.position.y - manhloaPos[i].transform.position.y) < 0.1f)
            {
                manhloa[i].GetComponent<CircleCollider2D>().enabled = true;
                manhloa[i].GetComponent<Animator>().enabled = true;
            }
        }
    }

    public IEnumerator GhepLoa(int count)
    {
        countLoa++;
        sound.ZoomIn();
        miengghep[count].GetComponent<CircleCollider2D>().enabled = false;
        manhloa[count].GetComponent<CircleCollider2D>().enabled = false;
        iTween.MoveTo(manhloa[count].gameObject, iTween.Hash("position", miengghep[count].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // The placed piece is shown by swapping renderers: the moving manhloa is hidden and its
        // miengghep sprite is revealed at the socket.
        manhloa[count].GetComponent<SpriteRenderer>().enabled = false;
        miengghep[count].GetComponent<SpriteRenderer>().enabled = true;
        sound.SuccessOne();
        yield return new WaitForSeconds(0.5f);
        // A placed manhloa rests at its miengghep position, so it fails the y test and stays
        // locked.
        for (int i = 0; i < 4; i++)
        {
            if (Mathf.Abs(manhloa[i].transform.position.y - manhloaPos[i].transform.position.y) < 0.1f)
            {
                manhloa[i].GetComponent<CircleCollider2D>().enabled = true;
                manhloa[i].GetComponent<Animator>().enabled = true;
            }
        }
        // On the fourth fit, tovit[0] comes in to tovit[1], oc[0] appears, and tovit becomes the
        // only draggable object.
        if (countLoa == 4)
        {
            GameObject eff = Instantiate(effect, Vector3.zero, Quaternion.identity);
            Destroy(eff, 2f);
            yield return new WaitForSeconds(1f);
            iTween.MoveTo(tovit[0].gameObject, iTween.Hash("position", tovit[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
            yield return new WaitForSeconds(1f);
            oc[0].SetActive(true);
            tayhuongdan.transform.position = tovit[1].transform.position;
            tayhuongdan.SetActive(true);
            tovit[0].GetComponent<CircleCollider2D>().enabled = true;
        }
    }

    public void DragTovit()
    {
        tayhuongdan.SetActive(false);
        Click();
        // The rotation is reset to zero before the arrow is shown on oc[0].
        muitenhuongdan.transform.position = oc[0].transform.position;
        muitenhuongdan.transform.eulerAngles = Vector3.zero;
        muitenhuongdan.SetActive(true);
    }

    public IEnumerator MoveBackTovit()
    {
        muitenhuongdan.SetActive(false);
        tovit[0].GetComponent<CircleCollider2D>().enabled = false;
        sound.MoveItem();
        iTween.MoveTo(tovit[0].gameObject, tovit[1].transform.position, 0.3f);
        yield return new WaitForSeconds(0.3f);
        // The hint comes back because DragTovit hid it.
        tayhuongdan.SetActive(true);
        tovit[0].GetComponent<CircleCollider2D>().enabled = true;
    }

    public IEnumerator VanOc()
    {
        muitenhuongdan.SetActive(false);
        tovit[0].GetComponent<CircleCollider2D>().enabled = false;
        sound.ZoomIn();
        // tovit[0] first snaps to tovit[4]'s position and rotation, then spends 2 s moving to
        // tovit[5] while oc[0] shrinks to zero over the same 2 s.
        iTween.MoveTo(tovit[0].gameObject, iTween.Hash("position", tovit[4].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(tovit[0].gameObject, iTween.Hash("rotation", tovit[4].transform.eulerAngles, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(tovit[0].gameObject, iTween.Hash("position", tovit[5].transform.position, "time", 2f, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(oc[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 2f, "easetype", iTween.EaseType.linear));
        tovit[0].GetComponent<Animator>().enabled = true;
        tovit[3].SetActive(true);
        sound.VanVit();
        yield return new WaitForSeconds(2f);
        tovit[3].SetActive(false);
        tovit[0].GetComponent<Animator>().enabled = false;
        // The effect spawns at oc[0]'s position, which has not moved even though its scale is now
        // zero.
        GameObject eff = Instantiate(effect, oc[0].transform.position, Quaternion.identity);
        Destroy(eff, 2f);
        // Starts at index 1: every other oc entry is shown, and oc[0] itself is then hidden.
        for (int i=1 ; i < oc.Length; i++)
        {
            oc[i].SetActive(true);
        }
        oc[0].SetActive(false);
        yield return new WaitForSeconds(1f);
        sound.MoveItem();                         
        iTween.MoveTo(tovit[0].gameObject, iTween.Hash("position", tovit[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        sound.ZoomIn();
        // sualoa[0] shrinks away, then sualoa[1] is shown and sualoa[2] is hidden.
        iTween.ScaleTo(sualoa[0].gameObject, iTween.Hash("scale", Vector3.zero, "time", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
        yield return new WaitForSeconds(0.5f);
        sualoa[1].GetComponent<SpriteRenderer>().enabled = true;
        sualoa[2].SetActive(false);
        iTween.MoveTo(lucy[0].gameObject, iTween.Hash("position", lucy[1].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        lucy[0].GetComponent<Animator>().SetTrigger("cuoi");
        sound.GirlKhenLamDung();
        // Sets the level9 key in PlayerPrefs before the completion effects play.
        PlayerPrefs.SetInt("level9", 9);
        yield return new WaitForSeconds(2f);
        effectDone.SetActive(true);
        background.SetActive(true);
        // Stick runs on its own; this coroutine waits a fixed 3.5 s rather than waiting for Stick
        // to finish, then calls FinishDone.
        StartCoroutine(checkList.Stick(5));
        yield return new WaitForSeconds(3.5f);
        StartCoroutine(finishLevel.FinishDone());
    }
}
