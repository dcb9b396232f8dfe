/*
 * Makes a draggable item whose count is written to level8Manager.countChau on press, before
 * DragChauCay runs. Overlapping a "binhnuoc" or "cocnuoc" trigger sets check and countXep, and
 * leaving either clears them. Release starts XepCay(countXep) or MoveBackChauCay accordingly.
 */
using UnityEngine;

public class ChauCayLv8 : MonoBehaviour
{
    private bool check;
    private Level8Manager level8Manager;
    public int count;
    private int countXep=0;
    // Start is called before the first frame update
    void Start()
    {
        level8Manager = FindObjectOfType<Level8Manager>();
    }

    private void OnMouseDown()
    {
        level8Manager.countChau = count;
        level8Manager.DragChauCay();
    }

    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level8Manager.MoveBackChauCay());
        }
        else if(check)
        {
            StartCoroutine(level8Manager.XepCay(countXep));
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "binhnuoc")
        {
            check = true;
            // countXep is 2 for binhnuoc and 3 for cocnuoc; if both overlap, the later enter wins,
            // and an exit from either resets it to 0.
            countXep = 2;
        }
        if (other.tag == "cocnuoc")
        {
            check = true;
            countXep = 3;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "binhnuoc")
        {
            check = false;
            countXep = 0;
        }
        if (other.tag == "cocnuoc")
        {
            check = false;
            countXep = 0;
        }
    }
}
