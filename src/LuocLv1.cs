/*
 * Moves the comb with the mouse until its contact time with "tocroi" passes 3 seconds. The
 * animator, effect and sound run, and muitenhuongdan stays hidden, only while the comb overlaps
 * the hair. Releasing before the limit turns those visuals off and has the level 1 manager return
 * the comb; reaching the limit shows effectDone and starts ChaiTocDone.
 */
using UnityEngine;

/// <summary>
/// Comb the player drags over tangled hair; three seconds of total contact inside "tocroi" triggers
/// finish the level step.
/// </summary>
public class LuocLv1 : MonoBehaviour
{
    public GameObject effect;
    public GameObject effectDone;
    public GameObject muitenhuongdan;
    float time =0;
    AudioSource audioSource;
    Level1Manager level1Manager;
    void Start()
    {
        level1Manager = FindObjectOfType<Level1Manager>();
        audioSource = GetComponent<AudioSource>();
    }
    private void OnMouseDrag()
    {
        // Once time reaches 3, the comb stops following the mouse and a release no longer sends it
        // back, so it stays where it finished.
        if (time< 3)
        {
            Vector3 mousePosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
            Vector3 objPosition = Camera.main.ScreenToWorldPoint(mousePosition);
            transform.position = objPosition;
        }
    }
    private void OnMouseDown()
    {
        level1Manager.DragLuoc();
        muitenhuongdan.SetActive(true);
    }

    private void OnMouseUp()
    {
        if (time < 3)
        {
            gameObject.GetComponent<Animator>().enabled = false;
            muitenhuongdan.SetActive(false);
            effect.SetActive(false);
            audioSource.enabled = false;
            StartCoroutine(level1Manager.MoveBackLuoc());
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "tocroi")
        {
            gameObject.GetComponent<Animator>().enabled = true;
            time += Time.deltaTime;
            effect.SetActive(true);
            audioSource.enabled = true;
            muitenhuongdan.SetActive(false);
            if (time > 3)
            {
                // Disabling the BoxCollider2D ends the trigger callbacks, so ChaiTocDone is
                // started once rather than every frame.
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                gameObject.GetComponent<Animator>().enabled = false;


                effectDone.SetActive(true);
                effect.SetActive(false);
                audioSource.enabled = false;
                StartCoroutine(level1Manager.ChaiTocDone());
            }

        }
    }
    /// <summary>
    /// Leaving the hair pauses the animation, effect and sound and shows the guide arrow again.
    /// </summary>
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "tocroi")
        {
            gameObject.GetComponent<Animator>().enabled = false;
            effect.SetActive(false);
            audioSource.enabled = false;
            muitenhuongdan.SetActive(true);
        }
    }
}
