/*
 * Sets countChange to 2 so ChangeIconNo uses peoplePos[4] and icons 10 onward.
 */
using UnityEngine;

public class ThayNoLucyLv6 : MonoBehaviour {

    LucyLv6 lucy;

    void Start () {
        lucy = FindObjectOfType<LucyLv6>();
    }

    void OnMouseDown()
    {
        lucy.countChange = 2;
        StartCoroutine(lucy.ChangeIconNo());
    }
}
