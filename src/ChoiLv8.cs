using UnityEngine;

public class ChoiLv8 : MonoBehaviour
{
    public ChoiBoxLv8 choibox;
    private Level8Manager level8Manager;

    // Start is called before the first frame update
    void Start()
    {
        level8Manager = FindObjectOfType<Level8Manager>();
    }

    private void OnMouseDown()
    {
        level8Manager.DragChoi();
    }

    private void OnMouseUp()
    {
        // Sound, effect and animation stop on every release, whether or not the sweep is finished.
        choibox.audioSource.enabled = false;
        choibox.effect.SetActive(false);
        gameObject.GetComponent<Animator>().enabled = false;
        if (!choibox.check)
        {
            StartCoroutine(level8Manager.MoveBackChoi());
        }
        else if (choibox.check)
        {
            // Sweeping only completes once the box below reports more than 9 seconds of contact.
            StartCoroutine(level8Manager.LauSan());
        }
    }
}
