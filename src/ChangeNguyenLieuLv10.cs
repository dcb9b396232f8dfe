using UnityEngine;

/// <summary>
/// Clicking passes count to the manager to choose an ingredient.
/// </summary>
public class ChangeNguyenLieuLv10 : MonoBehaviour
{
    Level10Manager level10Manager;
    public int count;
    // Start is called before the first frame update
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }
    private void OnMouseDown()
    {
        StartCoroutine(level10Manager.ChangeNguyenLieu(count));
    }
}
