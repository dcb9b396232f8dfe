/*
 * Forwards a click on this object to Level6Manager.ExitPic, which is looked up once in Start.
 */
using UnityEngine;

public class ExitPicLv6 : MonoBehaviour
{
    private Level6Manager level6Manager;
    private void Start()
    {
        level6Manager = FindObjectOfType<Level6Manager>();
    }
    private void OnMouseDown()
    {
        level6Manager.ExitPic();
    }
}
