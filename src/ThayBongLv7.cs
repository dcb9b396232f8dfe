/*
 * On press, moves level7Manager.currentPos to this object's position; on release, if this object's
 * y is still within 0.1 of currentPos's y, starts ChangeBong(count) as a coroutine on this object.
 */
using UnityEngine;

public class ThayBongLv7 : MonoBehaviour
{
    public int count;
    private Level7Manager level7Manager;
    // Start is called before the first frame update
    void Start()
    {
        level7Manager = FindObjectOfType<Level7Manager>();
    }

    private void OnMouseDown()
    {
        level7Manager.currentPos.transform.position = gameObject.transform.position;
    }

    private void OnMouseUp()
    {
        if (Mathf.Abs(gameObject.transform.position.y - level7Manager.currentPos.transform.position.y) < 0.1f )
        {
            StartCoroutine(level7Manager.ChangeBong(count));
        }
    }
}
