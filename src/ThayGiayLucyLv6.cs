/*
 * Sets countChange to 1 so ChangeIconGiay uses peoplePos[3] and icons 5–9.
 */
using UnityEngine;

public class ThayGiayLucyLv6 : MonoBehaviour {

    LucyLv6 lucy;

    void Start () {
        lucy = FindObjectOfType<LucyLv6>();
    }

    void OnMouseDown()
    {
        lucy.countChange = 1;
        StartCoroutine(lucy.ChangeIconGiay());
    }
}
