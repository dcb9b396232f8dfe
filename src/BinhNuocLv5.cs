/*
 * While the component is enabled, the object follows the mouse during a drag. Contact with a
 * "cocnuoc"-tagged trigger sets check and hides muitenhuongdan, and leaving that trigger shows it
 * again. A press calls Level5Manager.DragBinhNuoc. A release without contact starts
 * MoveBackBinhNuoc. A release in contact hides effect and muitenhuongdan, disables this collider
 * so no further mouse events start, then starts RotNuoc.
 */
using UnityEngine;

public class BinhNuocLv5 : MonoBehaviour
{
    public GameObject effect;
    private Level5Manager level5Manager;
    private bool check;
    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }
    private void OnMouseDrag()
    {
        if(enabled)
        {
            // The z of 20 is the distance from the camera that ScreenToWorldPoint uses, so the
            // object sits on the plane 20 units in front of the main camera.
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 moveMouse = Camera.main.ScreenToWorldPoint(mousePosition);
            transform.position = moveMouse;
        }

    }
    private void OnMouseDown()
    {
        if(enabled)
        {
            level5Manager.DragBinhNuoc();
        }

    }
    private void OnMouseUp()
    {
        if (enabled)
        {
            if (!check)
            {
                StartCoroutine(level5Manager.MoveBackBinhNuoc());
            }
            else if (check)
            {
                effect.SetActive(false);
                level5Manager.muitenhuongdan.SetActive(false);
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                StartCoroutine(level5Manager.RotNuoc());
            }
        }

    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "cocnuoc")
        {
            check = true;
            level5Manager.muitenhuongdan.SetActive(false);
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "cocnuoc")
        {
            check = false;
            level5Manager.muitenhuongdan.SetActive(true);
        }
    }
}
