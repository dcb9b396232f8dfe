/*
 * Each click starts the manager's DragIconDen coroutine on this component; nothing here blocks
 * repeated clicks.
 */
using UnityEngine;

public class BatDenLv7 : MonoBehaviour
{   
    private Level7Manager level7Manager;
    
    private void Start()
    {
        level7Manager = FindObjectOfType<Level7Manager>();
    }

    private void OnMouseDown()
    {
        StartCoroutine(level7Manager.DragIconDen());
    }
}
