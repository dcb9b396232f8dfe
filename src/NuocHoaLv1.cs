/*
 * Follows the mouse while dragged, and on release the level 1 manager's MoveBackNuocHoa returns
 * it, until it touches a "dau" trigger. That contact disables its BoxCollider2D so it fires once,
 * sets check to stop both dragging and the move-back, and starts XitNuocHoaDone.
 */
using UnityEngine;

public class NuocHoaLv1 : MonoBehaviour
{
    bool check = false;
    Level1Manager level1Manager;
    // Start is called before the first frame update
    void Start()
    {
        level1Manager = FindObjectOfType<Level1Manager>();
    }
    private void OnMouseDrag()
    {
        if (!check)
        {
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);
            transform.position = objPosition;
        }
      
       
    }
    private void OnMouseDown()
    {
        level1Manager.DragNuocHoa();
    }
    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level1Manager.MoveBackNuocHoa());
        }
           
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "dau")
        {
           
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
            check = true;
            StartCoroutine(level1Manager.XitNuocHoaDone());
        }
    }
}
