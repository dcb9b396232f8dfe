/*
 * Acts as a wiping cloth: each frame it overlaps a "vetban" trigger adds to time and shows
 * effectLau. Once more than 6 seconds have built up, it hides every mohoi object, disables its own
 * CircleCollider2D, sets check and shows effectDone. Releasing after that starts LauMat, and
 * releasing earlier starts MoveBackKhan.
 */
using UnityEngine;

public class KhanLv10 : MonoBehaviour
{
    bool check = false;
    public GameObject[] mohoi;
    public GameObject effectLau;
    public GameObject effectDone;
    /// <summary>
    /// Never reset, so separate wipes add up: three 2.5 second wipes reach 7.5 and finish during
    /// the third.
    /// </summary>
    float time = 0;
    Level10Manager level10Manager;
    // Start is called before the first frame update
    void Start()
    {
        level10Manager = FindObjectOfType<Level10Manager>();
    }
    private void OnMouseDown()
    {
      level10Manager.DragKhan();
    }
    private void OnMouseUp()
    {
        effectLau.SetActive(false);
        if (!check)
        {
            StartCoroutine(level10Manager.MoveBackKhan());
        }
        else
        {
            StartCoroutine(level10Manager.LauMat());
        }  
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "vetban")
        {
            time += Time.deltaTime;
            effectLau.SetActive(true);
            if (time>6)
            {
                for(int i =0; i<mohoi.Length;i++)
                {
                    mohoi[i].SetActive(false);
                }
                effectLau.SetActive(false);
                // Turning the collider off stops further trigger callbacks, so this completion
                // block runs once.
                gameObject.GetComponent<CircleCollider2D>().enabled = false;
                check = true;
                effectDone.SetActive(true);
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "vetban")
        {
            effectLau.SetActive(false);
        }
    }
}
