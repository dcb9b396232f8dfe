/*
 * Finds the Level9Manager on start and, when clicked, runs its IconAoClick coroutine with this
 * object's Inspector-set count.
 */
using UnityEngine;

public class ChangeIconAoLv9 : MonoBehaviour
{
    public int count;
    private Level9Manager level9Manager;
    void Start()
    {
        level9Manager = FindObjectOfType<Level9Manager>();
    }
    private void OnMouseDown()
    {
        StartCoroutine(level9Manager.IconAoClick(count));
    }
}
