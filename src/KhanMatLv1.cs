using UnityEngine;

public class KhanMatLv1 : MonoBehaviour
{
    float time = 0;
    public GameObject effect;
    public GameObject effectDone;
    AudioSource audioSource;
    Level1Manager level1Manager;
    private void Start()
    {
        level1Manager = FindObjectOfType<Level1Manager>();
        audioSource = GetComponent<AudioSource>();
    }

    private void OnMouseDown()
    {
        level1Manager.DragKhanMat();
    }

    private void OnMouseUp()
    {
        if (time < 3)
        {
            effect.SetActive(false);
            audioSource.enabled = false;
            StartCoroutine(level1Manager.MoveBackKhanMat());
        }
        else if (time > 3)
        {
            audioSource.enabled = false;
            StartCoroutine(level1Manager.LauMatDone());
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "face")
        {
            effect.SetActive(true);
            time += Time.deltaTime;
            audioSource.enabled = true;
            level1Manager.muitenhuongdan.SetActive(false);
            if (time > 3)
            {
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                effect.SetActive(false);
                effectDone.SetActive(true);
                audioSource.enabled = false;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "face")
        {
            effect.SetActive(false);
            audioSource.enabled = false;
            level1Manager.muitenhuongdan.SetActive(true);
        }
    }
}
