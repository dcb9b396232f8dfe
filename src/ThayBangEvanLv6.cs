/*
 * Sets EvanLv6.countChange to 2 before ChangeIconBang, which then uses peoplePos[4] and
 * iconRightEvan[2].
 */
using UnityEngine;

public class ThayBangEvanLv6 : MonoBehaviour
{
    private EvanLv6 evan;
    private void Start()
    {
        evan = FindObjectOfType<EvanLv6>();
    }
    private void OnMouseDown()
    {
        evan.countChange = 2;
        StartCoroutine(evan.ChangeIconBang());
    }
}
