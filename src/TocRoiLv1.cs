/*
 * A hair piece that counts total overlap time with "luoc". After more than one second it disables
 * its collider, so this runs once, and sets gravity scale to 0.5. It then rotates by (0, 0, 10)
 * and scales linearly to 0.2 over one second with iTween, and Xoa deactivates it after that
 * second.
 */
using UnityEngine;

public class TocRoiLv1 : MonoBehaviour
{
    float time = 0;
    private void OnTriggerStay2D(Collider2D other) {
        if (other.tag == "luoc")
        {
            time += Time.deltaTime;
            if (time > 1)
            {
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                gameObject.GetComponent<Rigidbody2D>().gravityScale = 0.5f;
                iTween.RotateBy(gameObject, new Vector3(0, 0, 10), 1);
                iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.2f, 0.2f, 0.2f), "time", 1, "easetype", iTween.EaseType.linear));
                Invoke("Xoa", 1);
            }
          
            
        }
    }
    void Xoa()
    {
        gameObject.SetActive(false);
    }
}
