/*
 * Hides muitenhuongdan while a collider tagged "xepdo" enters this trigger and shows it again when
 * one leaves.
 */
using UnityEngine;

public class ChauCayPosLv8 : MonoBehaviour
{
    public GameObject muitenhuongdan;
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "xepdo")
        {
            muitenhuongdan.SetActive(false);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "xepdo")
        {
            muitenhuongdan.SetActive(true);
        }
    }
}
