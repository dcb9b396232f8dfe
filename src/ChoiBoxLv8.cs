/*
 * Counts how long a "vetban" collider stays inside this trigger, running the sound, effect and
 * choi's Animator during contact and stopping them on exit. Past 9 seconds it shows effectDone and
 * sets the public check flag for other code to read.
 */
using UnityEngine;

public class ChoiBoxLv8 : MonoBehaviour
{
    public bool check;
    public GameObject effect;
    public GameObject effectDone;
    public GameObject choi;
    public AudioSource audioSource;
    float time;
    private Level8Manager level8Manager;
    // Start is called before the first frame update
    void Start()
    {
        level8Manager = FindObjectOfType<Level8Manager>();
        audioSource = GetComponent<AudioSource>();
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "vetban")
        {
            audioSource.enabled = true;
            // time is not reset on exit, so separate contacts add up; for example 5 s and then 4.1
            // s pass the threshold.
            time += Time.deltaTime;
            effect.SetActive(true);
            choi.GetComponent<Animator>().enabled = true;
            // Past 9 s the enables above are undone in the same call, so sound and animation stay
            // off for the rest of the contact.
            if (time > 9) 
            {
                choi.GetComponent<Animator>().enabled = false;
                effectDone.SetActive(true);
                effect.SetActive(false);
                audioSource.enabled = false;
                check = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "vetban")
        {
            choi.GetComponent<Animator>().enabled = false;
            audioSource.enabled = false;
            effect.SetActive(false);
        }
    }
}
