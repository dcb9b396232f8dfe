/*
 * Lets the player hold this object against a collider tagged "face": while overlapping, the stay
 * callback accumulates frame time, showing the effect and sound, and past three seconds it
 * disables its own collider and shows the done effect. Release then either sends the object back
 * or starts the manager's LauMat coroutine.
 */
using UnityEngine;

public class KhanMatLv5 : MonoBehaviour
{
    /// <summary>
    /// Seconds of overlap with "face", kept across separate contacts since nothing resets it.
    /// </summary>
    float time = 0;
    public GameObject effect;
    public GameObject effectDone;
    AudioSource audioSource;
    Level5Manager level5Manager;
    private void Start()
    {
        level5Manager = FindObjectOfType<Level5Manager>();
        audioSource = GetComponent<AudioSource>();
    }

    private void OnMouseDown()
    {
        level5Manager.DragKhan();
    }

    private void OnMouseUp()
    {

        if (time < 3)
        {
            effect.SetActive(false);
            audioSource.enabled = false;
            StartCoroutine(level5Manager.MoveBacKhanMat());
        }
        else if (time > 3)
        {
            audioSource.enabled = false;
            StartCoroutine(level5Manager.LauMat());
            level5Manager.tayhuongdan.SetActive(false);
        }

    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if(other.tag == "face")
        {
            effect.SetActive(true);
            time += Time.deltaTime;
            audioSource.enabled = true;
            level5Manager.muitenhuongdan.SetActive(false);
            if (time > 3)
            {
                // Disabling the collider stops further stay calls, so time stays just above 3 for
                // the release check.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                level5Manager.nhietke[3].SetActive(false);
                effect.SetActive(false);
                effectDone.SetActive(true);
                audioSource.enabled = false;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if(other.tag == "face")
        {
            effect.SetActive(false);
            audioSource.enabled = false;
            level5Manager.muitenhuongdan.SetActive(true);
        }
    }

}
