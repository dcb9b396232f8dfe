using UnityEngine;

public class PowerLv10 : MonoBehaviour
{
    // Start is called before the first frame update
    Level10Manager level10Manager;
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }

    private void OnMouseDown()
    {
        // Each click starts a new PowerOn coroutine. Nothing here stops repeated clicks.
        StartCoroutine(level10Manager.PowerOn());
    }
}
