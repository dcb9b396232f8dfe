/*
 * Lets a cup be picked up and released: pressing calls the level 10 manager's DragCocNuoc, and
 * releasing starts UongNuoc if the cup overlaps a "mieng" trigger or MoveBackCocNuoc otherwise,
 * and both calls get this cup's count.
 */
using UnityEngine;

public class CocNuocLv10 : MonoBehaviour
{
    public int count;
    /// <summary>
    /// Set on entering and cleared on leaving a "mieng" collider, so only the overlap at the moment
    /// of release decides.
    /// </summary>
    bool check = false;
    Level10Manager level10Manager;
    // Start is called before the first frame update
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }
    private void OnMouseDown()
    {
       
        level10Manager.DragCocNuoc();
    }
    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level10Manager.MoveBackCocNuoc(count));
        }
        else if (check)
        {
            StartCoroutine(level10Manager.UongNuoc(count));
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "mieng")
        {
            check = true;

        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "mieng")
        {
            check = false;

        }
    }
   

}
