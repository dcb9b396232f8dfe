using UnityEngine;

public class OpenPhaCheLv10 : MonoBehaviour
{
    Level10Manager level10Manager;
    // Start is called before the first frame update
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }

    private void OnMouseDown()
    {

        // Each click starts a new coroutine, so repeated clicks can run it more than once.
        StartCoroutine(level10Manager.OpenPhaChe()); 
    }
}
