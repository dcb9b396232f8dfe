/*
 * When clicked, ends the bong stage. It first locks out further clicks on itself, the scroll and
 * every bong entry. It then plays a short press-and-release scale bounce and hands control to the
 * manager's ExitChangeBong.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExitChangeBongLv7 : MonoBehaviour
{
    public GameObject scroll;
    public GameObject[] bong;
    private Level7Manager level7Manager;

    // Start is called before the first frame update
    void Start()
    {
        level7Manager = FindObjectOfType<Level7Manager>();
    }

    private void OnMouseDown()
    {
        StartCoroutine(Click());
    }

    IEnumerator Click()
    {
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        level7Manager.Click();
        scroll.GetComponent<ScrollSophieLv7>().enabled = false;
        for (int i = 0; i < bong.Length; i++)
        {
            bong[i].GetComponent<BoxCollider2D>().enabled = false;
        }
        iTween.ScaleTo(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
        // Each wait matches its tween's length, so the manager's sequence starts only after the
        // bounce has finished.
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(gameObject, new Vector3(1f, 1f, 1f), 0.2f);
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(level7Manager.ExitChangeBong());
    }
}
