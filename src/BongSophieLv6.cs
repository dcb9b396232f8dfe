/*
 * Turns a tap on this item into a pick on SophieLv6 by storing count in countBang and starting
 * ChangeBong.
 */
using UnityEngine;

public class BongSophieLv6 : MonoBehaviour {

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
        // On press, currentPos was placed on this item, so a y shift of 0.1 or more means the list
        // was scrolled and the release is ignored.
        if (Mathf.Abs(this.gameObject.transform.position.y - sophie.currentPos.transform.position.y) < 0.1f)
        {
            sophie.countBang = count;
            StartCoroutine(sophie.ChangeBong());
        }
    }
}
