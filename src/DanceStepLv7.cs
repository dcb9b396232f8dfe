/*
 * Each click starts the manager's DanceStep coroutine, which plays and scores the current move.
 */
using UnityEngine;

public class DanceStepLv7 : MonoBehaviour
{
    Level7Manager level7Manager;

    private void Start()
    {
        level7Manager = FindObjectOfType<Level7Manager>();
    }

    void OnMouseDown()
    {
        StartCoroutine(level7Manager.DanceStep());
    }
}
