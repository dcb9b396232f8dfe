using UnityEngine;

/// <summary>
/// Clicking the bag hands control to the manager's bag coroutine.
/// </summary>
public class TuiLv1 : MonoBehaviour
{
    Level1Manager level1Manager;
    // Start is called before the first frame update
    void Start()
    {
        level1Manager = FindObjectOfType<Level1Manager>();
    }
    private void OnMouseDown()
    {
        StartCoroutine(level1Manager.DragTui());
    }
}
