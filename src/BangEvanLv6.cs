/*
 * Treats a press and release on this item as a pick only if its height barely changed in between,
 * then stores count in EvanLv6.countBang and starts ChangeBang.
 */
using UnityEngine;
public class BangEvanLv6 : MonoBehaviour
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
        if(Mathf.Abs(gameObject.transform.position.y - evan.currentPos.transform.position.y) < 0.1f)
        {
            evan.countBang = count;
            StartCoroutine(evan.ChangeBang());
        }
    }
}
