using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same snapping list as the Lucy scroll, with its own static arrayLength and amount set by
/// SophieLv6 when a tab is chosen.
/// </summary>
public class ScrollSophieLv6 : MonoBehaviour
{

    public RectTransform panel; // ảnh to nhất
    public Image[] hop; //danh sách các hộp
    public Image[] hopPos; //danh sách các hộp vị trí
    public GameObject nextScroll;
    public GameObject backScroll;
    public RectTransform center;
    public bool checkNext;//Kiểm tra xem nút next hay back
    public bool checkThay; //Kiểm tra tab giày với tab khác
    public static int arrayLength = 5;   // số lượng phần tử trong mỗi tab làm việc
    public float[] distance; //khoảng cách giữa center và các item
    public float[] distancePos;
    public float[] distReposition; //lấy center trừ đi vị trí item
    public float[] distRepositionPos;
    private int imgDistance; //khoảng cách giữa 2 item
    private int constance;
    private int minImgNum; //số item gần center nhất
    public static bool dragging = false; //kiểm tra xem có đang trượt hay không
    public static int amount; //số lượng phần tử thêm vào mỗi tab

    void Start()
    {
        // Spacing is read once from the first two boxes; hop needs two or more evenly spaced
        // items.
        imgDistance = (int)Mathf.Abs(hop[1].GetComponent<RectTransform>().anchoredPosition.y - hop[0].GetComponent<RectTransform>().anchoredPosition.y);
    }

    void Update()
    {
        // Rebuilt each frame so a tab change to arrayLength takes effect on the next frame.
        distance = new float[arrayLength];
        distReposition = new float[arrayLength];
        distancePos = new float[arrayLength];
        distRepositionPos = new float[arrayLength];
        ScrollHop();
    }

    void ScrollHop()
    {
        for (int i = 0; i < arrayLength; i++)
        {
            // amount selects the tab's slice: 0 clothes, 5 socks or shoes, 10 balls, as set by
            // SophieLv6.
            distReposition[i] = center.GetComponent<RectTransform>().position.y - hop[i + amount].GetComponent<RectTransform>().position.y;
            distance[i] = Mathf.Abs(distReposition[i]);

            // Past 2 units from the center an item wraps by arrayLength times the gap to the
            // opposite end of the ring.
            if (distReposition[i] > 2f)
            {
                float x = hop[i + amount].GetComponent<RectTransform>().anchoredPosition.x;
                float y = hop[i + amount].GetComponent<RectTransform>().anchoredPosition.y;
                Vector2 newAnchoredPos = new Vector2(x, y + (arrayLength * imgDistance));
                hop[i + amount].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
            }

            if (distReposition[i] < -2f)
            {

                float x = hop[i + amount].GetComponent<RectTransform>().anchoredPosition.x;
                float y = hop[i + amount].GetComponent<RectTransform>().anchoredPosition.y;
                Vector2 newAnchoredPos = new Vector2(x, y - (arrayLength * imgDistance));
                hop[i + amount].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
            }
        }

        for (int i = 0; i < arrayLength; i++)
        {
            // Last of several equal distances wins.
            if (Mathf.Min(distance) == distance[i])
            {
                minImgNum = i + amount;
            }
            // Only the centered item keeps its collider, so taps reach just the item lined up with
            // the center.
            if (checkThay == false)
            {
                if (distance[i] < 1.2f)
                {
                    hop[i + amount].GetComponent<BoxCollider2D>().enabled = true;
                }
                else if (distance[i] > 1.2f)
                {
                    hop[i + amount].GetComponent<BoxCollider2D>().enabled = false;
                }
            }
        }

        if (!dragging)
        {
            // Target is the negated item offset so that item lands at the center.
            LerpToIMG(-hop[minImgNum].GetComponent<RectTransform>().anchoredPosition.y);
        }
    }

    /// <summary>
    /// Horizontal variant using hopPos; not called by Update.
    /// </summary>
    void ScrollHopPos()
    {
        for (int i = 0; i < arrayLength; i++)
        {
            distRepositionPos[i] = center.GetComponent<RectTransform>().position.x - hopPos[i].GetComponent<RectTransform>().position.x;
            distancePos[i] = Mathf.Abs(distRepositionPos[i]);

            if (distRepositionPos[i] > 5f)
            {
                float x = hopPos[i].GetComponent<RectTransform>().anchoredPosition.x;
                float y = hopPos[i].GetComponent<RectTransform>().anchoredPosition.y;
                Vector2 newAnchoredPos = new Vector2(x + (arrayLength * imgDistance), y);
                hopPos[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
            }

            if (distRepositionPos[i] < -5f)
            {

                float x = hopPos[i].GetComponent<RectTransform>().anchoredPosition.x;
                float y = hopPos[i].GetComponent<RectTransform>().anchoredPosition.y;
                Vector2 newAnchoredPos = new Vector2(x - (arrayLength * imgDistance), y);
                hopPos[i].GetComponent<RectTransform>().anchoredPosition = newAnchoredPos;
            }
        }

        for (int i = 0; i < arrayLength; i++)
        {
            if (Mathf.Min(distancePos) == distancePos[i])
            {
                minImgNum = i;
            }
        }
        if (!dragging)
        {
            LerpToIMG(-hopPos[minImgNum].GetComponent<RectTransform>().anchoredPosition.x);
        }
    }

    void LerpToIMG(float position)
    {
        // Frame-rate dependent ease of about ten times the frame time per frame.
        float newY = Mathf.Lerp(panel.anchoredPosition.y, position, Time.deltaTime * 10f);    // đưa của ảnh final đáp ứng vào center
        Vector2 newPos = new Vector2(panel.anchoredPosition.x, newY);
        panel.anchoredPosition = newPos;
    }
    public void StartDrag()
    {
        dragging = true;
    }
    public void EndDrag()
    {
        dragging = false;
    }
}
