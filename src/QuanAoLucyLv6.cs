using UnityEngine;

/// <summary>
/// Clothing item. Its count indexes LucyLv6.quanaoThay.
/// </summary>
public class QuanAoLucyLv6 : MonoBehaviour {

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
    /// The item must be dragged more than 0.1 units vertically before ChangeQuanAo runs.
    /// </summary>
    void OnMouseUp() {
        if (Mathf.Abs(gameObject.transform.position.y - lucy.currentPos.transform.position.y) < 0.1f) {
            lucy.countQuanAo = count;
            StartCoroutine(lucy.ChangeQuanAo());
        }
    }
}
