/*
 * A click sets countChange to 1, which ChangeIconGiay reads, then starts that coroutine.
 */
using UnityEngine;

public class ThayGiaySophieLv6 : MonoBehaviour {

    SophieLv6 sophie;

    void Start()
    {
        sophie = FindObjectOfType<SophieLv6>();
    }

    void OnMouseDown()
    {
        sophie.countChange = 1;
        StartCoroutine(sophie.ChangeIconGiay());
    }
}
