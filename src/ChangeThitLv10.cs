using UnityEngine;

/// <summary>
/// Clicking passes count to pick a meat option.
/// </summary>
public class ChangeThitLv10 : MonoBehaviour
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
        level10Manager.ChangeThit(count);
    }
}
