/*
 * Treats a press and release as a pick only if the item's y moved under 0.1 in between, then sets
 * countTat and starts ChangeTat.
 */
using UnityEngine;

public class TatEvanLv6 : MonoBehaviour
{
    public int count;
    private EvanLv6 evan;
    private void Start()
    {
        evan = FindObjectOfType<EvanLv6>();
    }
    private void OnMouseDown()
    {
        evan.currentPos.transform.position = gameObject.transform.position;
    }
    private void OnMouseUp()
    {
        if (Mathf.Abs(gameObject.transform.position.y - evan.currentPos.transform.position.y) < 0.1f)
        {
            evan.countTat = count;
            StartCoroutine(evan.ChangeTat());
        }
    }
}
