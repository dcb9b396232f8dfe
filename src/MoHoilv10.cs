/*
 * While a "khan" collider stays in the trigger, muiten is hidden and time grows; past two seconds,
 * effect is hidden and this object scaled to zero.
 */
using UnityEngine;

public class MoHoilv10 : MonoBehaviour
{
    public GameObject muiten;
    public GameObject effect;
    private float time;
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "khan")
        {
            muiten.SetActive(false);
            // Never reset on exit, so separate contacts add up.
            time += Time.deltaTime;
            if (time > 2)
            {
                effect.SetActive(false);
                this.gameObject.transform.localScale = new Vector3(0, 0, 0);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "khan")
        {
            muiten.SetActive(true);
        }
    }
}
