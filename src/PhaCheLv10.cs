/*
 * Drag handler for an item picked by count: press calls DragHoaQua, and release starts
 * MoveBackHoaQua or XepHoaQua depending on whether a "box" trigger is overlapped.
 */
using UnityEngine;

public class PhaCheLv10 : MonoBehaviour
{
    /// <summary>
    /// Index passed to every Level10Manager call.
    /// </summary>
    public int count;
    private bool check = false;
    Level10Manager level10Manager;
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }

    private void OnMouseDown()
    {
        level10Manager.DragHoaQua(count);        
    }

    private void OnMouseUp()
    {
        // Hidden on each release; only leaving the box shows it again.
        level10Manager.muitenhuongdan.SetActive(false);
        if (!check)
        {
            StartCoroutine(level10Manager.MoveBackHoaQua(count));
        }
        else if (check)
        {
            StartCoroutine(level10Manager.XepHoaQua(count));

        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "box")
        {
            // Entering the box also hides muitenhuongdan before release.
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
