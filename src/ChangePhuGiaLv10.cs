using UnityEngine;

/// <summary>
/// Clicking passes count to the manager to choose a seasoning.
/// </summary>
public class ChangePhuGiaLv10 : MonoBehaviour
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
        level10Manager.ChangePhuGia(count);
    }
}
