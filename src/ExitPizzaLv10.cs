/*
 * Clicking this object starts the level 10 manager's ExitPizza coroutine.
 */
using UnityEngine;

public class ExitPizzaLv10 : MonoBehaviour
{
    Level10Manager level10Manager;
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }
    private void OnMouseDown()
    {
        StartCoroutine(level10Manager.ExitPizza());
    }
}
