/*
 * Fades this sprite while a "choi"-tagged collider stays on it. After enough contact it silences
 * the choi, stops choi1's animation, shows an effect and hides itself.
 */
using UnityEngine;

public class VetBanLv8 : MonoBehaviour
{
    public ChoiBoxLv8 choi;
    public GameObject effect;
    public GameObject choi1;
    public GameObject muitenhuongdan;
    /// <summary>
    /// Seconds of "choi" contact, summed over every stay and never reset on exit.
    /// </summary>
    private float time;

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "choi")
        {
            time += Time.deltaTime;
            muitenhuongdan.SetActive(false);
            // Alpha drops by deltaTime/3 per step, so 3 seconds of contact takes it from 1 to 0.
            gameObject.GetComponent<SpriteRenderer>().color -= new Color(0, 0, 0, Time.deltaTime / 3);
            if (time > 3)
            {
                choi.audioSource.enabled = false;
                choi.effect.SetActive(false);
                choi1.GetComponent<Animator>().enabled = false;
                effect.SetActive(true);
                gameObject.SetActive(false);
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "choi")
        {
            muitenhuongdan.SetActive(true);
        }
    }
}
