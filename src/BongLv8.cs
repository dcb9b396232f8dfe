/*
 * Lets the player drag this object with Level8Manager.DragBong and drop it: while it overlaps a
 * "box" trigger, check is set and level8Manager.tayhuongdan is hidden, and release then starts
 * CatBong, otherwise MoveBackBong.
 */
using UnityEngine;

public class BongLv8 : MonoBehaviour
{
    private bool check;
    private Level8Manager level8Manager;
    // Start is called before the first frame update
    void Start()
    {
        // A Level8Manager must be in the scene by Start, since every mouse and trigger handler
        // uses it.
        level8Manager = FindObjectOfType<Level8Manager>();
    }

    private void OnMouseDown()
    {
        level8Manager.DragBong();
    }

    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level8Manager.MoveBackBong());
        }
        else if(check)
        {
            StartCoroutine(level8Manager.CatBong());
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
        if(other.tag =="box")
        {
            check = false;
            level8Manager.tayhuongdan.SetActive(true);
        }
    }
}
