/*
 * Sets EvanLv6.countChange to 0 first, because ChangeIconQuanAo reads it for peoplePos[2] and
 * iconRightEvan[0].
 */
using UnityEngine;

public class ThayQuanAoEvanLv6 : MonoBehaviour
{
    private EvanLv6 evan;
    private void Start()
    {
        evan = FindObjectOfType<EvanLv6>();
    }
    private void OnMouseDown()
    {
        evan.countChange = 0;
        StartCoroutine(evan.ChangeIconQuanAo());
    }
}
