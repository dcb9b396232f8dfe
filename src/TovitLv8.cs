/*
 * Drag handler for an object managed by Level8Manager. Pressing calls DragTovit. On release, VanOc
 * runs if the object overlaps a "box" collider, and MoveBackTovit runs otherwise. Entering the box
 * hides the manager's tayhuongdan hint, and leaving it shows the hint again.
 */
using UnityEngine;

public class TovitLv8 : MonoBehaviour
{

    bool check;
    private Level8Manager level8Manager;

    void Start()
    {
        level8Manager = FindObjectOfType<Level8Manager>();
    }
    private void OnMouseDown()
    {
        level8Manager.DragTovit();
    }
    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level8Manager.MoveBackTovit());
        }
        else if (check)
        {
            StartCoroutine(level8Manager.VanOc());
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "box")
        {
            check = true;
            level8Manager.tayhuongdan.SetActive(false);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "box")
        {
            check = false;
            level8Manager.tayhuongdan.SetActive(true);
        }
    }
}
