/*
 * A press calls Level5Manager.DragNhietKe, and check tracks contact with a "box"-tagged trigger,
 * hiding muitenhuongdan while in contact. A release without contact starts MoveBackNhietKe. A
 * release in contact starts DoNhietDo and hides tayhuongdan.
 */
using UnityEngine;

public class NhietKeLv5 : MonoBehaviour
{
    private Level5Manager level5Manager;
    private bool check;

    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }
    private void OnMouseDown()
    {
        level5Manager.DragNhietKe();
    }
    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level5Manager.MoveBackNhietKe());
        }
        else if (check)
        {
            StartCoroutine(level5Manager.DoNhietDo());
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
