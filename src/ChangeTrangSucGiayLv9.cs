/*
 * Finds the Level9Manager on start and, when clicked, calls its TrangSucGiay with this object's
 * Inspector-set count.
 */
using UnityEngine;

public class ChangeTrangSucGiayLv9 : MonoBehaviour
{
    public int count;
    private Level9Manager level9Manager;
    void Start()
    {
        level9Manager = FindObjectOfType<Level9Manager>();
    }
    private void OnMouseDown()
    {
        level9Manager.TrangSucGiay(count);
    }
}
