/*
 * Finds the scene's Level9Manager on start and runs its ExitGiay coroutine on this object when it
 * is clicked.
 */
using UnityEngine;

public class ExitGiayLv9 : MonoBehaviour
{
    private Level9Manager level9Manager;
    void Start()
    {
        level9Manager = FindObjectOfType<Level9Manager>();
    }
    private void OnMouseDown()
    {
        StartCoroutine(level9Manager.ExitGiay());
    }
}
