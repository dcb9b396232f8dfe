/*
 * A click hides this object and disables its collider, so it reacts only once, then starts
 * Level5Manager.DragPhaChe.
 */
using UnityEngine;

public class PhaCheLv5 : MonoBehaviour
{
    private Level5Manager level5Manager;
    private bool check;

    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
    }
    private void OnMouseDown()
    {
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
        StartCoroutine(level5Manager.DragPhaChe());
    }
}
