using UnityEngine;

/// <summary>
/// Clicking passes count to pick a vegetable option.
/// </summary>
public class ChangeRauLv10 : MonoBehaviour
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
        level10Manager.ChangeRau(count);
    }
}
