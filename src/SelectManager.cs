/*
 * Builds the level-select screen: Start reads saved progress from PlayerPrefs, and FirstStart
 * brightens and animates the unlocked level buttons and puts the hand pointer on the level in
 * nowplay. Three coroutines run side by side with this. Intro slides in a panel and a skip button,
 * plays two voice clips, then slides them out and enables the colliders of unlocked levels; Skip
 * reaches that same ending at once through SkipWait and sets checkSkip so Intro stops at its next
 * check. Thuyen and Cloud loop without end, moving the boat and clouds between marker objects.
 * Level n counts as open when key "leveln" holds n and every earlier level is open.
 */
using UnityEngine;
using System.Collections;

public class SelectManager : MonoBehaviour
{

  /// <summary>
  /// Level buttons by index 0..9; each needs a SpriteRenderer, an Animator and a BoxCollider2D,
  /// since all three are read here.
  /// </summary>
  public GameObject[] level;
  /// <summary>
  /// Number sprite for each level button, at the same index as in level; its Animator marks the
  /// current level.
  /// </summary>
  public GameObject[] numberLevel;
  /// <summary>
  /// Extra sprites of level 2 that brighten with it; numberlv3 to numberlv10 work the same way for
  /// their own level.
  /// </summary>
  public GameObject[] numberlv2;
  public GameObject[] numberlv3;
  public GameObject[] numberlv4;
  public GameObject[] numberlv5;
  public GameObject[] numberlv6;
  public GameObject[] numberlv7;
  public GameObject[] numberlv8;
  public GameObject[] numberlv9;
  public GameObject[] numberlv10;
  /// <summary>
  /// Waypoints the boat visits in array order; each waypoint's rotation is copied to the boat as
  /// well.
  /// </summary>
  public GameObject[] thuyenPos;
  /// <summary>
  /// Needs at least five entries: [0] and [4] are moved, and [1] to [3] are hidden after each cloud
  /// pass.
  /// </summary>
  public GameObject[] cloud;
  public GameObject[] cloudPos;
  public GameObject[] introSound;
  /// <summary>
  /// intro[0] is the moving panel, intro[1] its shown position and intro[2] its hidden position;
  /// skip uses the same three-slot layout.
  /// </summary>
  public GameObject[] intro;
  public GameObject[] skip;
  public GameObject background;

  public GameObject clickEffect;

  public GameObject thuyen;
  public GameObject selectIntro;

  public GameObject setting;
  public GameObject soundOff;
  public GameObject soundOn;

  public Color colorBright;
  public Color colorBlack;

  /// <summary>
  /// Set by SkipWait; Intro reads it after its first and second waits to cut its own timeline
  /// short.
  /// </summary>
  bool checkSkip;

  /// <summary>
  /// Hand pointer placed on the level button chosen by nowplay.
  /// </summary>
  public GameObject tayhuongdan;
  /// <summary>
  /// Saved number of the level to highlight, 1..10; with any other value no number Animator is
  /// changed and the pointer stays on level[0].
  /// </summary>
  int nowplay;
  /// <summary>
  /// Copies of keys level1..level10; each equals its own number when that level is unlocked, and
  /// GetInt gives 0 for a missing key.
  /// </summary>
  int level1;
  int level2;
  int level3;
  int level4;
  int level5;
  int level6;
  int level7;
  int level8;
  int level9;
  int level10;
  public GameObject phaohoa;
  /// <summary>
  /// Copy of SoundManager.checkSoundOff, taken at the end of Start.
  /// </summary>
  public bool checkSound;

  void Start()
  {
    // Both keys are reset to 0 each time this screen opens.
    PlayerPrefs.SetInt("LoadLoad", 0);
    PlayerPrefs.SetInt("startlevel", 0);

    // Shows exactly one of the two sound icons, matching the shared SoundManager flag.
    if (SoundManager.checkSoundOff)
    {
      soundOff.SetActive(true);
      soundOn.SetActive(false);
    }
    else if (!SoundManager.checkSoundOff)
    {
      soundOff.SetActive(false);
      soundOn.SetActive(true);
    }

    // Writing 1 before the reads below keeps level 1 unlocked even on a first run with no saved
    // data.
    PlayerPrefs.SetInt("level1", 1);
    // Read before FirstStart, which uses it to pick the highlighted level.
    nowplay = PlayerPrefs.GetInt("nowplay");

    // StartCoroutine runs each routine up to its first yield right away, so Intro has already
    // started the slide-in and reread the saved keys before FirstStart runs.
    StartCoroutine(Cloud());
    StartCoroutine(Thuyen());
    StartCoroutine(Intro());
    FirstStart();
    checkSound = SoundManager.checkSoundOff;
  }
  /// <summary>
  /// Spawns the click effect under the pointer, 20 units in front of the main camera, and removes
  /// it after one second; Skip calls it before skipping.
  /// </summary>
  public void Click()
  {
    Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20.0F);
    Vector3 TouchPos = Camera.main.ScreenToWorldPoint(mousePos);
    GameObject clone = (GameObject)Instantiate(clickEffect, TouchPos, Quaternion.identity); Destroy(clone, 1f);
  }
  /// <summary>
  /// Changes only the look of the buttons; their colliders are left to Intro and SkipWait.
  /// </summary>
  void FirstStart()
  {
    level1 = PlayerPrefs.GetInt("level1");
    level2 = PlayerPrefs.GetInt("level2");
    level3 = PlayerPrefs.GetInt("level3");
    level4 = PlayerPrefs.GetInt("level4");
    level5 = PlayerPrefs.GetInt("level5");
    level6 = PlayerPrefs.GetInt("level6");
    level7 = PlayerPrefs.GetInt("level7");
    level8 = PlayerPrefs.GetInt("level8");
    level9 = PlayerPrefs.GetInt("level9");
    level10 = PlayerPrefs.GetInt("level10");
    // No value of nowplay equals all nine numbers at once, so this test passes for every value and
    // the pointer starts on level[0]; a nowplay branch below may then move it.
    if (nowplay != 2 || nowplay != 3 || nowplay != 4 || nowplay != 5 || nowplay != 6 || nowplay != 7 ||
      nowplay != 8 || nowplay != 9 || nowplay != 10)
    {
      tayhuongdan.transform.position = level[0].transform.position;
    }

    // Each nested block opens only if the one before it did, so a gap ends the chain: with
    // level1=1, level2=2, level3=0 and level4=4, only the first two buttons brighten. Each open
    // block brightens its button and number sprite and turns on the button's Animator.
    if (level1 == 1)
    {
      level[0].GetComponent<SpriteRenderer>().color = colorBright;
      numberLevel[0].GetComponent<SpriteRenderer>().color = colorBright;
      level[0].GetComponent<Animator>().enabled = true;
      // For the current level, every other number Animator is turned off so only this one
      // animates, and the pointer moves to this button; the nine blocks below repeat this with
      // their own index.
      if (nowplay == 1)
      {
        for (int i = 0; i < numberLevel.Length; i++)
        {
          if (i != 0)
          {
            numberLevel[i].GetComponent<Animator>().enabled = false;
          }
        }
        numberLevel[0].GetComponent<Animator>().enabled = true;
        tayhuongdan.transform.position = level[0].transform.position;
        level[0].GetComponent<Animator>().enabled = true;
      }
      if (level2 == 2)
      {
        level[1].GetComponent<SpriteRenderer>().color = colorBright;
        numberLevel[1].GetComponent<SpriteRenderer>().color = colorBright;
        level[1].GetComponent<Animator>().enabled = true;
        // Level 1 has no extra sprite array; from level 2 on, each open level also brightens its
        // numberlvN set.
        for (int i = 0; i < numberlv2.Length; i++)
        {
          numberlv2[i].GetComponent<SpriteRenderer>().color = colorBright;
        }
        if (nowplay == 2)
        {
          for (int i = 0; i < numberLevel.Length; i++)
          {
            if (i != 1)
            {
              numberLevel[i].GetComponent<Animator>().enabled = false;
            }
          }
          numberLevel[1].GetComponent<Animator>().enabled = true;
          tayhuongdan.transform.position = level[1].transform.position;
          level[1].GetComponent<Animator>().enabled = true;
        }
        if (level3 == 3)
        {
          level[2].GetComponent<Animator>().enabled = true;
          level[2].GetComponent<SpriteRenderer>().color = colorBright;
          numberLevel[2].GetComponent<SpriteRenderer>().color = colorBright;
          for (int i = 0; i < numberlv3.Length; i++)
          {
            numberlv3[i].GetComponent<SpriteRenderer>().color = colorBright;
          }
          if (nowplay == 3)
          {
            for (int i = 0; i < numberLevel.Length; i++)
            {
              if (i != 2)
              {
                numberLevel[i].GetComponent<Animator>().enabled = false;
              }
            }
            numberLevel[2].GetComponent<Animator>().enabled = true;
            tayhuongdan.transform.position = level[2].transform.position;
            level[2].GetComponent<Animator>().enabled = true;
          }
          if (level4 == 4)
          {
            level[3].GetComponent<Animator>().enabled = true;
            level[3].GetComponent<SpriteRenderer>().color = colorBright;
            numberLevel[3].GetComponent<SpriteRenderer>().color = colorBright;
            for (int i = 0; i < numberlv4.Length; i++)
            {
              numberlv4[i].GetComponent<SpriteRenderer>().color = colorBright;
            }
            if (nowplay == 4)
            {
              for (int i = 0; i < numberLevel.Length; i++)
              {
                if (i != 3)
                {
                  numberLevel[i].GetComponent<Animator>().enabled = false;
                }
              }
              numberLevel[3].GetComponent<Animator>().enabled = true;
              tayhuongdan.transform.position = level[3].transform.position;
              level[3].GetComponent<Animator>().enabled = true;
            }
            if (level5 == 5)
            {
              level[4].GetComponent<Animator>().enabled = true;
              level[4].GetComponent<SpriteRenderer>().color = colorBright;
              numberLevel[4].GetComponent<SpriteRenderer>().color = colorBright;
              for (int i = 0; i < numberlv5.Length; i++)
              {
                numberlv5[i].GetComponent<SpriteRenderer>().color = colorBright;
              }
              if (nowplay == 5)
              {
                for (int i = 0; i < numberLevel.Length; i++)
                {
                  if (i != 4)
                  {
                    numberLevel[i].GetComponent<Animator>().enabled = false;
                  }
                }
                numberLevel[4].GetComponent<Animator>().enabled = true;
                tayhuongdan.transform.position = level[4].transform.position;
                level[4].GetComponent<Animator>().enabled = true;
              }
              if (level6 == 6)
              {
                level[5].GetComponent<Animator>().enabled = true;
                level[5].GetComponent<SpriteRenderer>().color = colorBright;
                numberLevel[5].GetComponent<SpriteRenderer>().color = colorBright;
                for (int i = 0; i < numberlv6.Length; i++)
                {
                  numberlv6[i].GetComponent<SpriteRenderer>().color = colorBright;
                }
                if (nowplay == 6)
                {
                  for (int i = 0; i < numberLevel.Length; i++)
                  {
                    if (i != 5)
                    {
                      numberLevel[i].GetComponent<Animator>().enabled = false;
                    }
                  }
                  numberLevel[5].GetComponent<Animator>().enabled = true;
                  tayhuongdan.transform.position = level[5].transform.position;
                  level[5].GetComponent<Animator>().enabled = true;
                }
                if (level7 == 7)
                {
                  level[6].GetComponent<Animator>().enabled = true;
                  level[6].GetComponent<SpriteRenderer>().color = colorBright;
                  numberLevel[6].GetComponent<SpriteRenderer>().color = colorBright;
                  for (int i = 0; i < numberlv7.Length; i++)
                  {
                    numberlv7[i].GetComponent<SpriteRenderer>().color = colorBright;
                  }
                  if (nowplay == 7)
                  {
                    for (int i = 0; i < numberLevel.Length; i++)
                    {
                      if (i != 6)
                      {
                        numberLevel[i].GetComponent<Animator>().enabled = false;
                      }
                    }
                    numberLevel[6].GetComponent<Animator>().enabled = true;
                    tayhuongdan.transform.position = level[6].transform.position;
                    level[6].GetComponent<Animator>().enabled = true;
                  }
                  if (level8 == 8)
                  {
                    level[7].GetComponent<Animator>().enabled = true;
                    level[7].GetComponent<SpriteRenderer>().color = colorBright;
                    numberLevel[7].GetComponent<SpriteRenderer>().color = colorBright;
                    for (int i = 0; i < numberlv8.Length; i++)
                    {
                      numberlv8[i].GetComponent<SpriteRenderer>().color = colorBright;
                    }
                    if (nowplay == 8)
                    {
                      for (int i = 0; i < numberLevel.Length; i++)
                      {
                        if (i != 7)
                        {
                          numberLevel[i].GetComponent<Animator>().enabled = false;
                        }
                      }
                      numberLevel[7].GetComponent<Animator>().enabled = true;
                      tayhuongdan.transform.position = level[7].transform.position;
                      level[7].GetComponent<Animator>().enabled = true;
                    }
                    if (level9 == 9)
                    {
                      level[8].GetComponent<Animator>().enabled = true;
                      level[8].GetComponent<SpriteRenderer>().color = colorBright;
                      numberLevel[8].GetComponent<SpriteRenderer>().color = colorBright;
                      for (int i = 0; i < numberlv9.Length; i++)
                      {
                        numberlv9[i].GetComponent<SpriteRenderer>().color = colorBright;
                      }
                      if (nowplay == 9)
                      {
                        for (int i = 0; i < numberLevel.Length; i++)
                        {
                          if (i != 8)
                          {
                            numberLevel[i].GetComponent<Animator>().enabled = false;
                          }
                        }
                        numberLevel[8].GetComponent<Animator>().enabled = true;
                        tayhuongdan.transform.position = level[8].transform.position;
                        level[8].GetComponent<Animator>().enabled = true;
                      }
                      // Last link of the chain; when all ten levels are open, level and
                      // numberLevel must hold at least ten entries.
                      if (level10 == 10)
                      {
                        level[9].GetComponent<Animator>().enabled = true;
                        level[9].GetComponent<SpriteRenderer>().color = colorBright;
                        numberLevel[9].GetComponent<SpriteRenderer>().color = colorBright;
                        for (int i = 0; i < numberlv10.Length; i++)
                        {
                          numberlv10[i].GetComponent<SpriteRenderer>().color = colorBright;
                        }
                        if (nowplay == 10)
                        {
                          for (int i = 0; i < numberLevel.Length; i++)
                          {
                            if (i != 9)
                            {
                              numberLevel[i].GetComponent<Animator>().enabled = false;
                            }
                          }
                          numberLevel[9].GetComponent<Animator>().enabled = true;
                          tayhuongdan.transform.position = level[9].transform.position;
                          level[9].GetComponent<Animator>().enabled = true;
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// Timeline: 2 s slide-in, 9.5 s after the first clip, 7.5 s after the second, then a 0.5 s
  /// slide-out. Without a skip, the level colliders come on about 19.5 s after the screen opens.
  /// </summary>
  IEnumerator Intro()
  {
    background.SetActive(true);
    iTween.MoveTo(intro[0].gameObject, iTween.Hash("position", intro[1].transform.position, "time", 2f, "easetype", iTween.EaseType.easeOutBounce));
    iTween.MoveTo(skip[0].gameObject, iTween.Hash("position", skip[1].transform.position, "time", 2f, "easetype", iTween.EaseType.easeOutBounce));
    // SkipWait uses these fields too, so they are filled here before the first yield, ahead of any
    // Skip press.
    level1 = PlayerPrefs.GetInt("level1");
    level2 = PlayerPrefs.GetInt("level2");
    level3 = PlayerPrefs.GetInt("level3");
    level4 = PlayerPrefs.GetInt("level4");
    level5 = PlayerPrefs.GetInt("level5");
    level6 = PlayerPrefs.GetInt("level6");
    level7 = PlayerPrefs.GetInt("level7");
    level8 = PlayerPrefs.GetInt("level8");
    level9 = PlayerPrefs.GetInt("level9");
    level10 = PlayerPrefs.GetInt("level10");
    nowplay = PlayerPrefs.GetInt("nowplay");
    yield return new WaitForSeconds(2);
    // checkSkip is tested only here and after the next wait; a skip during the 7.5 s wait does not
    // stop this routine, which then repeats the slide-out and collider steps after SkipWait has
    // done them.
    if (!checkSkip)
    {
      introSound[0].SetActive(true);
      yield return new WaitForSeconds(9.5f);
      if (!checkSkip)
      {
        introSound[1].SetActive(true);
        yield return new WaitForSeconds(7.5f);
        // Hides the background and moves the panel and skip button to their hidden spots; the
        // colliders are turned on only after the 0.5 s tween has ended.
        background.SetActive(false);
        iTween.MoveTo(intro[0].gameObject, iTween.Hash("position", intro[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(skip[0].gameObject, iTween.Hash("position", skip[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.5f);
        // Same chain rule as FirstStart: a collider is enabled for each level up to the first one
        // whose key does not hold its own number.
        if (level1 == 1)
        {
          level[0].GetComponent<BoxCollider2D>().enabled = true;
          if (level2 == 2)
          {
            level[1].GetComponent<BoxCollider2D>().enabled = true;
            if (level3 == 3)
            {
              level[2].GetComponent<BoxCollider2D>().enabled = true;
              if (level4 == 4)
              {
                level[3].GetComponent<BoxCollider2D>().enabled = true;
                if (level5 == 5)
                {
                  level[4].GetComponent<BoxCollider2D>().enabled = true;
                  if (level6 == 6)
                  {
                    level[5].GetComponent<BoxCollider2D>().enabled = true;
                    if (level7 == 7)
                    {
                      level[6].GetComponent<BoxCollider2D>().enabled = true;
                      if (level8 == 8)
                      {
                        level[7].GetComponent<BoxCollider2D>().enabled = true;
                        if (level9 == 9)
                        {
                          level[8].GetComponent<BoxCollider2D>().enabled = true;
                          if (level10 == 10)
                          {
                            level[9].GetComponent<BoxCollider2D>().enabled = true;
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// Ends the intro at once: it silences every intro sound object, hides the background and runs
  /// the same slide-out and collider chain as the end of Intro.
  /// </summary>
  IEnumerator SkipWait()
  {
    // Set first so that Intro, if it is still waiting, skips its remaining clips at its next
    // check.
    checkSkip = true;
    for (int i = 0; i < introSound.Length; i++)
    {
      introSound[i].SetActive(false);
    }
    background.SetActive(false);
    iTween.MoveTo(intro[0].gameObject, iTween.Hash("position", intro[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
    iTween.MoveTo(skip[0].gameObject, iTween.Hash("position", skip[2].transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
    yield return new WaitForSeconds(0.5f);
    // Uses the level1..level10 values read earlier by Intro and FirstStart and does not reread
    // PlayerPrefs.
    if (level1 == 1)
    {
      level[0].GetComponent<BoxCollider2D>().enabled = true;
      if (level2 == 2)
      {
        level[1].GetComponent<BoxCollider2D>().enabled = true;
        if (level3 == 3)
        {
          level[2].GetComponent<BoxCollider2D>().enabled = true;
          if (level4 == 4)
          {
            level[3].GetComponent<BoxCollider2D>().enabled = true;
            if (level5 == 5)
            {
              level[4].GetComponent<BoxCollider2D>().enabled = true;
              if (level6 == 6)
              {
                level[5].GetComponent<BoxCollider2D>().enabled = true;
                if (level7 == 7)
                {
                  level[6].GetComponent<BoxCollider2D>().enabled = true;
                  if (level8 == 8)
                  {
                    level[7].GetComponent<BoxCollider2D>().enabled = true;
                    if (level9 == 9)
                    {
                      level[8].GetComponent<BoxCollider2D>().enabled = true;
                      if (level10 == 10)
                      {
                        level[9].GetComponent<BoxCollider2D>().enabled = true;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// Entry point for the skip button: shows the click effect, then starts SkipWait.
  /// </summary>
  public void Skip()
  {
    Click();
    StartCoroutine(SkipWait());
  }
  /// <summary>
  /// Moves and turns the boat to each waypoint in a 5 s linear tween and waits 5 s so each leg ends
  /// before the next one starts; with four waypoints a lap takes 20 s. After the last waypoint it
  /// starts a new copy of itself, so the boat keeps circling while this component is active.
  /// </summary>
  IEnumerator Thuyen()
  {
    for (int i = 0; i < thuyenPos.Length; i++)
    {
      iTween.MoveTo(thuyen.gameObject, iTween.Hash("position", thuyenPos[i].transform.position, "time", 5, "easetype", iTween.EaseType.linear));
      iTween.RotateTo(thuyen.gameObject, iTween.Hash("rotation", thuyenPos[i].transform.eulerAngles, "time", 5, "easetype", iTween.EaseType.linear));
      yield return new WaitForSeconds(5);
    }
    StartCoroutine(Thuyen());

  }
  /// <summary>
  /// Every 10 s, cloud[0] gets a 10 s move and cloud[4] a 15 s move, each to a random cloudPos
  /// entry; after the last pass the routine restarts itself, as Thuyen does.
  /// </summary>
  IEnumerator Cloud()
  {
    // Random.Range with ints leaves out its upper bound, so these pick 0..Length-2: with four
    // markers the values are 0, 1 or 2, and the final pass never turns the animation on. Both
    // picks can be equal, which gives one animated pass.
    int random1 = Random.Range(0, cloudPos.Length - 1);
    int random = Random.Range(0, cloudPos.Length - 1);

    for (int i = 0; i < cloudPos.Length; i++)
    {
      // A new target is drawn on every pass from the full range 0..Length-1, and both clouds may
      // pick the same marker.
      iTween.MoveTo(cloud[4].gameObject, iTween.Hash("position", cloudPos[Random.Range(0, cloudPos.Length)].transform.position, "time", 15, "easetype", iTween.EaseType.linear));
      iTween.MoveTo(cloud[0].gameObject, iTween.Hash("position", cloudPos[Random.Range(0, cloudPos.Length)].transform.position, "time", 10, "easetype", iTween.EaseType.linear));
      // cloud[0] animates only on the passes whose index matches one of the two random picks.
      if (i == random)
      {
        cloud[0].GetComponent<Animator>().enabled = true;
      }
      if (i == random1)
      {
        cloud[0].GetComponent<Animator>().enabled = true;
      }
      yield return new WaitForSeconds(10);
      // After each pass, cloud[0] stops animating and its colour is set to colorBright, and
      // cloud[1] to cloud[3] are hidden.
      cloud[0].GetComponent<Animator>().enabled = false;
      cloud[0].GetComponent<SpriteRenderer>().color = colorBright;
      cloud[1].SetActive(false);
      cloud[2].SetActive(false);
      cloud[3].SetActive(false);
    }
    StartCoroutine(Cloud());
  }
}
