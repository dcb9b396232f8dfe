using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Snapping vertical list for one tab: items that drift past the center are wrapped to the other
/// end, and when not dragging the panel eases toward the nearest item.
/// </summary>
public class ScrollLucyLv6 : MonoBehaviour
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
        // Spacing comes from the first two boxes, so hop must hold at least two evenly spaced
        // items; a wrap moves an item by arrayLength times this gap.
        imgDistance = (int)Mathf.Abs(hop[1].GetComponent<RectTransform>().anchoredPosition.y - hop[0].GetComponent<RectTransform>().anchoredPosition.y);
    }

    void Update()
    {
        // The arrays are rebuilt every frame because arrayLength is static and can be changed by
        // the tab scripts between frames.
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
            // Only the current tab's slice hop[amount .. amount+arrayLength-1] is examined; amount
            // 10 with arrayLength 5 needs at least 15 boxes.
            distReposition[i] = center.GetComponent<RectTransform>().position.y - hop[i + amount].GetComponent<RectTransform>().position.y;
            distance[i] = Mathf.Abs(distReposition[i]);

            // An item more than 2 world units below the center jumps up by the whole ring, e.g. 5
            // items with a 100 gap moves it 500.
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
            // On ties the last matching index wins, since later items overwrite minImgNum.
            if (Mathf.Min(distance) == distance[i])
            {
                minImgNum = i + amount;
            }
            // When checkThay is false, only the item within 1.2 units of the center stays
            // clickable, so off-center items cannot be tapped.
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
            // Negated because moving the panel up by an item's offset brings that item to the
            // center.
            LerpToIMG(-hop[minImgNum].GetComponent<RectTransform>().anchoredPosition.y);
        }
    }

    /// <summary>
    /// Horizontal variant for hopPos with a 5 unit wrap threshold; Update never calls it here.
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
        // Moves deltaTime * 10 of the remaining gap toward the target each frame, an exponential
        // ease, e.g. at 60 fps about 17% of it.
        float newY = Mathf.Lerp(panel.anchoredPosition.y, position, Time.deltaTime * 10f);    // đưa của ảnh final đáp ứng vào center
        Vector2 newPos = new Vector2(panel.anchoredPosition.x, newY);
        panel.anchoredPosition = newPos;
    }
    /// <summary>
    /// dragging is static, so a drag on any scroll of this class pauses snapping for all of them.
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
