/*
 * Drives one draggable item in the Level5Manager mixing step. A press locks out the other
 * popupPhache entries, and trigger contact with a "binhnuoc"-tagged collider sets check. A release
 * without contact tweens the item back to posBack. A release in contact runs Action, which moves
 * the item to posDo, raises nuoc.fillAmount in steps, hides the item and adds it to the shared
 * countPhaChe.
 */
using System.Collections;
using UnityEngine;

public class ChanhLv5 : MonoBehaviour
{
    private Level5Manager level5Manager;
    private bool check;
    public int count;
    public GameObject posBack, posDo, effect;

    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }
    private void OnMouseDown()
    {
        level5Manager.Click();
        SpriteRenderer spr = gameObject.GetComponent<SpriteRenderer>();
        // Lifted 5 in sorting order while dragged; MoveBack undoes this, Action hides the sprite
        // instead.
        spr.sortingOrder = spr.sortingOrder + 5;
        // Index 0 is never touched; only entries 1 to 5 are locked, so a count outside that range
        // locks all five.
        for (int i = 1; i < 6; i++)
        {
            if (i != count)
            {
                level5Manager.popupPhache[i].GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        level5Manager.muitenhuongdan.transform.position = level5Manager.binhnuoc[1].transform.position;
        level5Manager.muitenhuongdan.SetActive(true);
    }
    private void OnMouseUp()
    {
        if(!check)
        {
            StartCoroutine(MoveBack());
        }
        else if(check)
        {
            StartCoroutine(Action());
        }
    }
    IEnumerator MoveBack()
    {
        level5Manager.muitenhuongdan.SetActive(false);
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        iTween.MoveTo(gameObject, posBack.transform.position, 0.3f);
        level5Manager.sound.MoveItem();
        yield return new WaitForSeconds(0.3f);
        SpriteRenderer spr = gameObject.GetComponent<SpriteRenderer>();
        spr.sortingOrder = spr.sortingOrder - 5;
        for (int i = 1; i < 6; i++)
        {
            level5Manager.popupPhache[i].GetComponent<BoxCollider2D>().enabled = true;
        }
    }
    IEnumerator Action()
    {
        level5Manager.muitenhuongdan.SetActive(false);
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        level5Manager.sound.MoveItem();
        // The linear one-second tween matches the one-second wait below, so effect appears only
        // once the item sits at posDo.
        iTween.MoveTo(gameObject,iTween.Hash("position",posDo.transform.position,
            "time",1,"easetype",iTween.EaseType.linear));
        yield return new WaitForSeconds(1f);
        effect.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        // Three steps of 0.1, half a second apart, add 0.3 per item. Three finished items
        // therefore add 0.9 to whatever level nuoc started at.
        level5Manager.nuoc.fillAmount += 0.1f;
        yield return new WaitForSeconds(0.5f);
        level5Manager.nuoc.fillAmount += 0.1f;
        yield return new WaitForSeconds(0.5f);
        level5Manager.nuoc.fillAmount += 0.1f;
        yield return new WaitForSeconds(0.5f);
        effect.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        gameObject.GetComponent<Animator>().enabled = false;
        GameObject eff = (GameObject)Instantiate(level5Manager.effect, gameObject.transform.position, Quaternion.identity);
        Destroy(eff, 2f);
        // The item is hidden and scaled to zero rather than destroyed. Its collider was already
        // disabled at the start of Action, so it cannot be picked again.
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        gameObject.transform.localScale = Vector3.zero;
        for(int i = 1; i < 6; i++)
        {
            level5Manager.popupPhache[i].GetComponent<BoxCollider2D>().enabled = true;
        }
        level5Manager.countPhaChe++;
        // countPhaChe is shared on Level5Manager, so this equality fires once, on whichever item
        // finishes third. A fourth item would pass 3 without firing.
        if(level5Manager.countPhaChe == 3)
        {
            StartCoroutine(level5Manager.PhaCheDone());
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "binhnuoc")
        {
            check = true;
            level5Manager.muitenhuongdan.SetActive(false);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "binhnuoc")
        {
            check = false;
            level5Manager.muitenhuongdan.SetActive(true);
        }
    }
}
