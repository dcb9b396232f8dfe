/*
 * A click sets countChange to 0, which ChangeIconQuanAo reads, then starts that coroutine.
 */
using UnityEngine;

public class ThayQuanAoSophieLv6 : MonoBehaviour {

    SophieLv6 sophie;

    void Start()
    {
        sophie = FindObjectOfType<SophieLv6>();
    }

    void OnMouseDown()
    {
        sophie.countChange = 0;
        StartCoroutine(sophie.ChangeIconQuanAo());
    }
}
