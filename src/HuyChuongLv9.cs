/*
 * Drag handler driven by Level9Manager. Pressing starts DragHuyChuong, and trigger events track
 * overlap with an "xepdo" collider. On release, TraoHuyChuong runs if the object overlaps that
 * collider, and MoveBackHuyChuong runs otherwise.
 */
using UnityEngine;

public class HuyChuongLv9 : MonoBehaviour
{
    /// <summary>
    /// True while overlapping an "xepdo" collider. OnMouseUp reads it to pick the outcome. It
    /// starts false, so an untouched release moves the object back.
    /// </summary>
    bool check;
    private Level9Manager level9Manager;
    void Start()
    {
        level9Manager = FindObjectOfType<Level9Manager>();
    }
    private void OnMouseDown()
    {
        level9Manager.DragHuyChuong();
    }
    private void OnMouseUp()
    {
        if (!check)
        {
            level9Manager.muitenhuongdan.SetActive(false);
            StartCoroutine(level9Manager.MoveBackHuyChuong());
        }
        else if (check)
        {
            level9Manager.muitenhuongdan.SetActive(false);
            StartCoroutine(level9Manager.TraoHuyChuong());
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            check = true;
            level9Manager.muitenhuongdan.SetActive(false);
        }
        
    }
    /// <summary>
    /// Leaving the target shows the muitenhuongdan arrow again as a hint to retry.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            check = false;
            level9Manager.muitenhuongdan.SetActive(true);
        }
    }
}
