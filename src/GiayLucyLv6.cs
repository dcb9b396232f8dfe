using UnityEngine;

/// <summary>
/// Shoe item the player drags. Its count is the index of the shoe in LucyLv6.tatThay.
/// </summary>
public class GiayLucyLv6 : MonoBehaviour {

    public int count;
    LucyLv6 lucy;

    void Start () {
        lucy = FindObjectOfType<LucyLv6>();
    }

    /// <summary>
    /// Stores the item's position at the start of the drag.
    /// </summary>
    void OnMouseDown()
    {
        lucy.currentPos.transform.position = gameObject.transform.position;
    }

    /// <summary>
    /// The change applies only if the item was released within 0.1 units vertically of where it
    /// started, so a tap changes the shoes and a scroll does not.
    /// </summary>
    void OnMouseUp()
    {
        if (Mathf.Abs(gameObject.transform.position.y - lucy.currentPos.transform.position.y) < 0.1f) {
            lucy.countTat = count;
            StartCoroutine (lucy.ChangeGiay());
        }
    }
}
