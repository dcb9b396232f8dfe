/*
 * Drag-and-drop piece for Level8Manager, identified by its Inspector count. Pressing starts the
 * manager's drag for that piece. Trigger events on a "box" collider set check. On release,
 * GhepLoa(count) runs if the piece overlaps the box, and MoveBackManhLoa(count) runs otherwise.
 */
using UnityEngine;

public class ManhGhepLoaLv8 : MonoBehaviour
{
    public int count;
    private bool check;
    private Level8Manager level8Manager;
    void Start()
    {
        level8Manager = FindObjectOfType<Level8Manager>();
    }
    private void OnMouseDown()
    {
        level8Manager.DragManhGhep(count);
    }
    private void OnMouseUp()
    {
        if(!check)
        {
            StartCoroutine(level8Manager.MoveBackManhLoa(count));
        }
        else if(check)
        {
            StartCoroutine(level8Manager.GhepLoa(count));
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "box")
        {
            check = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "box")
        {
            check = false;
        }
    }
}
