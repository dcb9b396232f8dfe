/*
 * A click sets countChange to 0 so ChangeIconQuanAo uses peoplePos[2] and icons 0–4.
 */
using UnityEngine;

public class ThayQuanAoLucyLv6 : MonoBehaviour {

    LucyLv6 lucy;

    // Use this for initialization
    void Start () {
        lucy = FindObjectOfType<LucyLv6>();
    }

    void OnMouseDown()
    {
        lucy.countChange = 0;
        StartCoroutine(lucy.ChangeIconQuanAo());
    }
}
