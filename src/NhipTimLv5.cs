/*
 * A press calls Level5Manager.DragNhipTim, and check tracks contact with a "box"-tagged trigger,
 * hiding muitenhuongdan while in contact. A release without contact starts MoveBackNhipTim. A
 * release in contact starts DoNhipTim and hides tayhuongdan.
 */
using UnityEngine;

public class NhipTimLv5 : MonoBehaviour
{
    private Level5Manager level5Manager;
    private bool check;
    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }
    private void OnMouseDown()
    {
        level5Manager.DragNhipTim();
    }
    private void OnMouseUp()
    {
        if(!check)
        {
            StartCoroutine(level5Manager.MoveBackNhipTim());
        }
        else if (check)
        {
            StartCoroutine(level5Manager.DoNhipTim());
            level5Manager.tayhuongdan.SetActive(false);
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "box")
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
