/*
 * Follows the mouse while dragged. Pressing stores this item's count in the level 1 manager's
 * countDoDac and then calls DragDoDac; releasing starts XepDo if the item overlaps a "xepdo"
 * trigger or MoveBackDoDac otherwise.
 */
using UnityEngine;

public class XepDoLv1 : MonoBehaviour
{
    public int count;
    /// <summary>
    /// Tracks overlap with a "xepdo" collider; only its value at release decides which coroutine
    /// runs.
    /// </summary>
    bool check = false;
    Level1Manager level1Manager;
    // Start is called before the first frame update
    void Start()
    {
        level1Manager = FindObjectOfType<Level1Manager>();
    }
    private void OnMouseDrag()
    {
        Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
        Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);
        transform.position = objPosition;
       
    }
    private void OnMouseDown()
    {
        // Assigned first, so countDoDac already holds this item's count when DragDoDac runs.
        level1Manager.countDoDac = count;
        level1Manager.DragDoDac();
    }
    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level1Manager.MoveBackDoDac());
        } else if (check)
        {
            StartCoroutine(level1Manager.XepDo());

        }
      
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            check = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            check = false;
        }
    }
}
