/*
 * A press calls Level5Manager.Click and raises this sprite's sorting order by 5. It disables the
 * colliders of popupPhache entries 1 to 5 except the one at count, and shows muitenhuongdan at
 * binhnuoc[1]. Every release tweens the object back to posBack over 0.3 s, then lowers the sorting
 * order by 5 and re-enables all five popupPhache colliders. There is no drop check, so this item
 * always returns.
 */
using System.Collections;
using UnityEngine;

public class CamDuaLv5 : MonoBehaviour
{
    public int count;
    public GameObject posBack;
    private Level5Manager level5Manager;
    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }
    private void OnMouseDown()
    {
        level5Manager.Click();
        SpriteRenderer spr = gameObject.GetComponent<SpriteRenderer>();
        spr.sortingOrder = spr.sortingOrder + 5;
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
        StartCoroutine(MoveBack());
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
}
