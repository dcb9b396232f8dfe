/*
 * Lets the player drag this object onto a collider tagged "box": trigger enter and exit keep a
 * flag and toggle the manager's arrow, and release either sends the object back or starts the
 * manager's DoHuyetAp coroutine.
 */
using UnityEngine;

public class HuyetApLv5 : MonoBehaviour
{
    /// <summary>
    /// True only while overlapping a "box" collider; read on mouse release.
    /// </summary>
    bool check = false;
    Level5Manager level5Manager;
    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }

    private void OnMouseDown()
    {
        level5Manager.DragHuyetAp();
    }

    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level5Manager.MoveBackHuyetAp());
        }
        else if (check)
        {
            level5Manager.tayhuongdan.SetActive(false);
            StartCoroutine(level5Manager.DoHuyetAp());
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "box")
        {
            check = true;
            level5Manager.muitenhuongdan.SetActive(false);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "box")
        {
            check = false;
            level5Manager.muitenhuongdan.SetActive(true);
        }
    }

}
