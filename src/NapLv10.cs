/*
 * Drag handler: press calls DragNap, and release starts MoveBackNap or DayNap depending on whether
 * a "box" trigger is overlapped. The muitenhuongdan object is shown after leaving the box.
 */
using UnityEngine;

public class NapLv10 : MonoBehaviour
{
    // Start is called before the first frame update
    bool check = false;
    Level10Manager level10Manager;
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();

    }
    private void OnMouseDown()
    {
        level10Manager.DragNap();        
    }

    private void OnMouseUp()
    {
        // Hidden on every release, even when the object moves back.
        level10Manager.muitenhuongdan.SetActive(false);
        if (!check)
        {
            StartCoroutine(level10Manager.MoveBackNap());
        }
        else if (check)
        {
            StartCoroutine(level10Manager.DayNap());

        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "box")
        {
            check = true;
            level10Manager.muitenhuongdan.SetActive(false);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "box")
        {
            check = false;
            level10Manager.muitenhuongdan.SetActive(true);
        }
    }
}
