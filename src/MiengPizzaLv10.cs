/*
 * Pizza piece drag handler: press calls DragPizza, and release starts MoveBackMiengPizza or
 * AnPizza depending on whether a "mieng" trigger is overlapped.
 */
using UnityEngine;

public class MiengPizzaLv10 : MonoBehaviour
{
    // Start is called before the first frame update
    public int count;
    /// <summary>
    /// Set on entering and cleared on leaving a "mieng" trigger.
    /// </summary>
    private bool check = false;
    Level10Manager level10Manager;
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }

    private void OnMouseDown()
    {
        level10Manager.DragPizza(count);        
    }

    private void OnMouseUp()
    {
        if (!check)
        {
            StartCoroutine(level10Manager.MoveBackMiengPizza(count));
        }
        else if (check)
        {
            StartCoroutine(level10Manager.AnPizza(count));

        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "mieng")
        {
            check = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "mieng")
        {
            check = false;
        }
    }
}
