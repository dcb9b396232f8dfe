/*
 * Keeps a vertical strip of five hop images cycling around a center marker and snaps the panel to
 * the nearest one. Each Update reallocates the distance arrays and runs ScrollHop. It wraps images
 * that drift more than 2 world units from center by a full strip height, records the closest in
 * minImgNum and toggles colliders by distance. Unless StartDrag has set dragging, it then eases
 * panel toward that image through LerpToIMG.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollSophieLv7 : MonoBehaviour
{
    public RectTransform panel;
    public Image[] hop;
    public Image[] hopPos ;
    public GameObject nextScroll;
    public GameObject backScroll;
    public RectTransform center;
    public bool checkNext;
    public bool checkThay;
    
    /// <summary>
    /// These public arrays are replaced with fresh five-element arrays every Update, so values set
    /// in the Inspector do not survive the first frame.
    /// </summary>
    public float[] distance ;
    public float[] distancePos;
    public float[] distReposition ;
    public float[] distRepositionPos;
    int imgDistance;
    int constance;
    int minImgNum;
    int  arrayLength = 5;
    bool dragging = false;
    int amount;

    void Start()
    {
        // imgDistance is the item spacing, taken from the first two hop entries and truncated to
        // int; anchored y 0 and -150.7 give 150. ScrollHop reads indices amount to amount+4.
        imgDistance = (int)Mathf.Abs(hop[1].GetComponent<RectTransform>().anchoredPosition.y -
                                  hop[0].GetComponent<RectTransform>().anchoredPosition.y);
     
    }

    void Update()
    {
        distance= new float[arrayLength];
        distReposition = new float[arrayLength];
        distancePos = new float[arrayLength];
        distRepositionPos = new float[arrayLength];
        ScrollHop();
        
    }

    void ScrollHop()
    {
        
        for (int i = 0; i < arrayLength; i++)
        {
            distReposition[i] = center.GetComponent<RectTransform>().position.y -
                                hop[i + amount].GetComponent<RectTransform>().position.y;
            distance[i] = Mathf.Abs(distReposition[i]);

            // The test uses world positions while the shift is in anchored units: an item more
            // than 2 world units below center jumps up by arrayLength*imgDistance, e.g. 5*150 =
            // 750, to the far end of the strip.
            if (distReposition[i] > 2f )
            {
                float curX = hop[i + amount].GetComponent<RectTransform>().anchoredPosition.x;
                float curY = hop[i+ amount].GetComponent<RectTransform>().anchoredPosition.y;

                Vector2 newAnchoredPosition = new Vector2(curX, curY + (arrayLength * imgDistance));

                hop[i + amount].GetComponent<RectTransform>().anchoredPosition = newAnchoredPosition;
            }

            if (distReposition[i] < -2f )
            {
                float curX = hop[i + amount].GetComponent<RectTransform>().anchoredPosition.x;
                float curY = hop[i + amount].GetComponent<RectTransform>().anchoredPosition.y;

                Vector2 newAnchoredPosition = new Vector2(curX, curY - (arrayLength * imgDistance));

                hop[i + amount].GetComponent<RectTransform>().anchoredPosition = newAnchoredPosition;
            }
        }

        for (int a = 0; a < arrayLength; a++)
        {
            // Ties keep the later index, because each match overwrites minImgNum.
            if (Mathf.Min(distance) == distance[a])
            {
                minImgNum = a + amount; 
            }

            if (!checkThay)
            {
                // Only items within 1.2 world units of center keep an enabled collider, and a
                // distance of exactly 1.2 leaves it as it was; while checkThay is set, all
                // collider states stay unchanged.
                if (distance[a] < 1.2f)
                {
                    hop[a + amount].GetComponent<BoxCollider2D>().enabled = true;
                }

                else if (distance[a] > 1.2f)
                {
                    hop[a + amount].GetComponent<BoxCollider2D>().enabled = false;
                }
            }
        }

        if (!dragging)
        {
            // The target is the nearest item's anchored y negated; an item at y -300 pulls panel
            // toward y 300.
            LerpToIMG(-hop[minImgNum].GetComponent<RectTransform>().anchoredPosition.y);
        }
    }
    /// <summary>
    /// Does the same wrapping and nearest-item search for hopPos, using the Pos arrays, with no
    /// collider toggling; it writes the same minImgNum field that ScrollHop uses.
    /// </summary>
    void ScrollHopPos()
    {
        for (int i = 0; i < arrayLength; i++)
        {
            distRepositionPos[i] = center.GetComponent<RectTransform>().position.y -
                                hopPos[i + amount].GetComponent<RectTransform>().position.y;
            distancePos[i] = Mathf.Abs(distRepositionPos[i]);

            if (distRepositionPos[i] > 2f)
            {
                float curX = hopPos[i + amount].GetComponent<RectTransform>().anchoredPosition.x;
                float curY = hopPos[i + amount].GetComponent<RectTransform>().anchoredPosition.y;

                Vector2 newAnchoredPosition = new Vector2(curX, curY + (arrayLength * imgDistance));

                hopPos[i + amount].GetComponent<RectTransform>().anchoredPosition = newAnchoredPosition;
            }

            if (distRepositionPos[i] < -2f)
            {
                float curX = hopPos[i + amount].GetComponent<RectTransform>().anchoredPosition.x;
                float curY = hopPos[i + amount].GetComponent<RectTransform>().anchoredPosition.y;

                Vector2 newAnchoredPosition = new Vector2(curX, curY - (arrayLength * imgDistance));

                hopPos[i + amount].GetComponent<RectTransform>().anchoredPosition = newAnchoredPosition;
            }
        }

        for (int a = 0; a < arrayLength; a++)
        {
            if (Mathf.Min(distancePos) == distancePos[a])
            {
                minImgNum = a + amount;
            }
        }

        if (!dragging)
        {
            LerpToIMG(-hopPos[minImgNum].GetComponent<RectTransform>().anchoredPosition.y);
        }

    }

    void LerpToIMG(float position)
    {
        // Each frame covers 10*deltaTime of the remaining gap, about a sixth at 60 fps; Mathf.Lerp
        // clamps t to 1, so a long frame lands on the target rather than past it.
        float newY = Mathf.Lerp(panel.anchoredPosition.y, position, Time.deltaTime * 10f);
        Vector2 newPosition = new Vector2(panel.anchoredPosition.x, newY);
        panel.anchoredPosition = newPosition;

    }

    /// <summary>
    /// While dragging is true, ScrollHop skips the snap, and EndDrag lets it resume on the next
    /// Update.
    /// </summary>
    public void StartDrag()
    {
        dragging = true;
    }

    public void EndDrag()
    {
        dragging = false;
    }

}
