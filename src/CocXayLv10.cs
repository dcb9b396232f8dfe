/*
 * Drags the item under the mouse and, on release, has the level 10 manager start RotNuoc if it
 * overlaps a "cocnuoc" trigger or MoveBackCocXay otherwise. The manager's muitenhuongdan object is
 * hidden on overlap, shown again on leaving, and hidden on every release.
 */
using UnityEngine;

public class CocXayLv10 : MonoBehaviour
{
    bool check = false;
    Level10Manager level10Manager;
    // Start is called before the first frame update
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }
    private void OnMouseDrag()
    {
        
        if (enabled)
        {
             // A z of 20 places the item 20 units in front of the main camera once converted to
             // world space.
             Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
             Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);
             transform.position = objPosition;
        }
    }
    private void OnMouseDown()
    {
        if (enabled)
        {
            level10Manager.DragCocXay();
        }
    }
    private void OnMouseUp()
    {
        if (enabled)
        {
           
            level10Manager.muitenhuongdan.SetActive(false);
            if (!check)
            {
                StartCoroutine(level10Manager.MoveBackCocXay());
            }
            else if (check)
            {
                StartCoroutine(level10Manager.RotNuoc());
            }
        }
       
    }
    /// <summary>
    /// The trigger handlers have no enabled check, so they keep setting check and toggling the
    /// arrow while the component is disabled.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "cocnuoc")
        {
            check = true;
            level10Manager.muitenhuongdan.SetActive(false);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "cocnuoc")
        {
            check = false;
            level10Manager.muitenhuongdan.SetActive(true);

        }
    }
}
