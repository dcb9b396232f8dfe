/*
 * Sets EvanLv6.countChange to 1 before ChangeIconTat, which then uses peoplePos[3] and
 * iconRightEvan[1].
 */
using UnityEngine;

public class ThayTatEvanLv6 : MonoBehaviour
{
    private EvanLv6 evan;
    private void Start()
    {
        evan = FindObjectOfType<EvanLv6>();
    }
    private void OnMouseDown()
    {
        evan.countChange = 1;
        StartCoroutine(evan.ChangeIconTat());
    }
}
