/*
 * Finds the scene's Level9Manager on start and runs its DanceStep coroutine on this object when it
 * is clicked.
 */
using UnityEngine;

public class DanceStepLv9 : MonoBehaviour
{
    private Level9Manager level9Manager;
    void Start()
    {
        level9Manager = FindObjectOfType<Level9Manager>();
    }
    private void OnMouseDown()
    {
        StartCoroutine(level9Manager.DanceStep());
    }
}
