/*
 * Makes one draggable item whose count is passed to each Level8Manager call: DragRac on press,
 * then on release DonRac if it overlaps a "box" collider, or MoveBackRac otherwise. Entering the
 * box hides level8Manager.tayhuongdan and leaving shows it again.
 */
using UnityEngine;

public class DonRacLv8 : MonoBehaviour
{
    public int count;
    private bool check;
    private Level8Manager level8Manager;
    // Start is called before the first frame update
    void Start()
    {
        level8Manager = FindObjectOfType<Level8Manager>();
    }

    private void OnMouseDown()
    {
        level8Manager.DragRac(count);
    }

    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level8Manager.MoveBackRac(count));
        }
        else if (check)
        {
            StartCoroutine(level8Manager.DonRac(count));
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
