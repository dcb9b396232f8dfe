using UnityEngine;

/// <summary>
/// Cup of water; no drag handler here, so movement comes from elsewhere.
/// </summary>
public class CocNuocLv1 : MonoBehaviour
{
    bool check = false;
    Level1Manager level1Manager;
    void Start()
    {
        level1Manager = FindObjectOfType<Level1Manager>();
    }
    private void OnMouseDown()
    {
        level1Manager.DragCocNuoc();
    }
    private void OnMouseUp()
    {
        // Dropped away from the "mieng" trigger it returns; dropped on it the girl rinses.
        if (!check)
        {
            StartCoroutine(level1Manager.MoveBackCocNuoc());
        }
        else if (check)
        {
            StartCoroutine(level1Manager.XucMieng());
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
