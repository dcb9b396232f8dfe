/*
 * Each click starts Level6Manager's TakePic coroutine, hosted on this component.
 */
using UnityEngine;

public class TakePicLv6 : MonoBehaviour
{
    private Level6Manager level6Manager;

    private void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }

    void OnMouseDown()
    {
        StartCoroutine(level6Manager.TakePic());
    }
}
