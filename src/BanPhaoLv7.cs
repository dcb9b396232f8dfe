/*
 * On click, disables its own collider and animator so it cannot fire twice, then runs the
 * manager's BanPhao ending sequence.
 */
using UnityEngine;

public class BanPhaoLv7 : MonoBehaviour
{
    private Level7Manager level7Manager;

    private void Start()
    {
        level7Manager = FindObjectOfType<Level7Manager>();
    }

    private void OnMouseDown()
    {
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        gameObject.GetComponent<Animator>().enabled = false;
        StartCoroutine(level7Manager.BanPhao());
    }
}
