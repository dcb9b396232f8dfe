using UnityEngine;

/// <summary>
/// Accessory item. Its count indexes LucyLv6.bangThay and is applied the same way as the shoe.
/// </summary>
public class NoLucyLv6 : MonoBehaviour {

    public int count;
    LucyLv6 lucy;

    // Use this for initialization
    void Start () {
        lucy = FindObjectOfType<LucyLv6>();
    }

    void OnMouseDown()
    {
        lucy.currentPos.transform.position = gameObject.transform.position;
    }

    /// <summary>
    /// ChangeNo runs only if the item moved less than 0.1 units vertically: a tap, not a scroll.
    /// </summary>
    void OnMouseUp()
    {
        if (Mathf.Abs(gameObject.transform.position.y - lucy.currentPos.transform.position.y) < 0.1f)
        {
            lucy.countBang = count;
            StartCoroutine(lucy.ChangeNo());
        }
    }
}
