/*
 * Follows the pointer while brushing is unfinished and adds up the time spent touching the "mieng"
 * trigger. Touching the mouth turns on the animation, effect and sound and hides the guide arrow,
 * and leaving it reverses that. Level1Manager is called on press, on an early release and once the
 * time passes three seconds.
 */
using UnityEngine;

/// <summary>
/// Toothbrush the player drags onto the mouth; three seconds of total contact with the "mieng"
/// trigger finish the brushing step.
/// </summary>
public class BanChaiLv1 : MonoBehaviour
{
    public GameObject effect;
    public GameObject effectDone;
    /// <summary>
    /// Seconds of mouth contact so far; it is never reset, so separate contacts add together toward
    /// the three seconds.
    /// </summary>
    float time = 0;
    AudioSource audioSource;
    Level1Manager level1Manager;
    void Start()
    {
        level1Manager = FindObjectOfType<Level1Manager>();
        audioSource = GetComponent<AudioSource>();
    }
    private void OnMouseDrag()
    {
        if (time < 3)
        {
            // The z of 20 is the depth from the camera used to turn the screen point into a world
            // point.
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);
            transform.position = objPosition;
        }
    }
    private void OnMouseDown()
    {
        level1Manager.DragBanChai();
    }

    private void OnMouseUp()
    {
        // A release before the brushing is done stops the feedback and lets the manager move the
        // brush back; once time reaches 3 the brush stays where it is.
        if (time < 3)
        {
            gameObject.GetComponent<Animator>().enabled = false;
            effect.SetActive(false);
            audioSource.enabled = false;
            StartCoroutine(level1Manager.MoveBackBanChai());
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "mieng")
        {
            gameObject.GetComponent<Animator>().enabled = true;
            time += Time.deltaTime;
            effect.SetActive(true);
            audioSource.enabled = true;
            level1Manager.muitenhuongdan.SetActive(false);
            // Disabling the collider ends further trigger calls, so ChaiRangDone starts only once
            // and the exit handler cannot show the arrow again.
            if (time > 3)
            {
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                gameObject.GetComponent<Animator>().enabled = false;
                effectDone.SetActive(true);
                effect.SetActive(false);
                audioSource.enabled = false;
                StartCoroutine(level1Manager.ChaiRangDone());
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "mieng")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            effect.SetActive(false);
            audioSource.enabled = false;
            level1Manager.muitenhuongdan.SetActive(true);
        }
    }
}
