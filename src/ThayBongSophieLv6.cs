/*
 * A click sets countChange to 2, which ChangeIconBong reads, then starts that coroutine.
 */
using UnityEngine;

public class ThayBongSophieLv6 : MonoBehaviour {

    SophieLv6 sophie;

    void Start()
    {
        sophie = FindObjectOfType<SophieLv6>();
    }

    void OnMouseDown()
    {
        sophie.countChange = 2;
        StartCoroutine(sophie.ChangeIconBong());
    }
}
