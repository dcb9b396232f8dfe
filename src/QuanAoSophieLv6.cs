/*
 * Turns a tap on this item into a pick on SophieLv6 by storing count in countQuanAo and starting
 * ChangeQuanAo.
 */
using UnityEngine;

public class QuanAoSophieLv6 : MonoBehaviour {

    public int count;
    SophieLv6 sophie;

    void Start()
    {
        sophie = FindObjectOfType<SophieLv6>();
    }

    void OnMouseDown()
    {
        sophie.currentPos.transform.position = this.gameObject.transform.position;
    }

    void OnMouseUp()
    {
        // A release counts only if the item stayed within 0.1 in y of where currentPos marked the
        // press, so a scroll drag picks nothing.
        if (Mathf.Abs(this.gameObject.transform.position.y - sophie.currentPos.transform.position.y) < 0.1f)
        {
            sophie.countQuanAo = count;
            StartCoroutine(sophie.ChangeQuanAo());
        }
    }
}
