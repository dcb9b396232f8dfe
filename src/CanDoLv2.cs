/*
 * Drag-and-drop handler whose outcome on release depends on whether this object overlaps a
 * collider tagged "box". Trigger enter and exit keep the check flag and the visibility of
 * level2Manager.muitenhuongdan in step. Press calls DragCan, and release starts either
 * MoveBackCanDo or DoCanNang as a coroutine, each on the ChoosePeopleLv2 field chosen by
 * level2Manager.countPeople.
 */
using UnityEngine;

public class CanDoLv2 : MonoBehaviour
{
    /// <summary>
    /// True only while a "box" trigger is overlapped; it is read at mouse release to pick the
    /// outcome.
    /// </summary>
    private bool check = false;
    ChoosePeopleLv2 evan, lucy, sophie;
    Level2Manager level2Manager;
    private void Start()
    {
        evan = FindObjectOfType<ChoosePeopleLv2>();
        lucy = FindObjectOfType<ChoosePeopleLv2>();
        sophie = FindObjectOfType<ChoosePeopleLv2>();
        level2Manager = FindObjectOfType<Level2Manager>();
    }

    private void OnMouseDown()
    {
        // countPeople 0, 1 or 2 selects the field; any other value makes the press do nothing.
        if (level2Manager.countPeople == 0)
        {
            evan.DragCan();
        }
        else if (level2Manager.countPeople == 1)
        {
            lucy.DragCan();
        }
        else if (level2Manager.countPeople == 2)
        {
            sophie.DragCan();
        }
    }

    private void OnMouseUp()
    {
        if(check == false)
        {
            if (level2Manager.countPeople == 0)
            {
                StartCoroutine(evan.MoveBackCanDo());
            }
            else if (level2Manager.countPeople == 1)
            {
                StartCoroutine(lucy.MoveBackCanDo());
            }
            else if (level2Manager.countPeople == 2)
            {
                StartCoroutine(sophie.MoveBackCanDo());
            }
        }
        else if (check == true)
        {
            level2Manager.muitenhuongdan.SetActive(false);
            if (level2Manager.countPeople == 0)
            {
                StartCoroutine(evan.DoCanNang());
            }
            else if (level2Manager.countPeople == 1)
            {
                StartCoroutine(lucy.DoCanNang());
            }
            else if (level2Manager.countPeople == 2)
            {
                StartCoroutine(sophie.DoCanNang());
            }
            // Cleared after DoCanNang starts, so a later release moves back unless a new "box"
            // entry sets the flag again.
            check = false;
        }
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "box")
        {
            check = true;
            level2Manager.muitenhuongdan.SetActive(false);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "box")
        {
            check = false;
            level2Manager.muitenhuongdan.SetActive(true);
        }
    }
}
