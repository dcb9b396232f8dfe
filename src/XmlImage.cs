/*
 * Shows a promo icon that leads to a store page. Awake finds the LoadAdsApp object and uses its
 * TestConnect and LoadXmlImage components to decide whether to hide the icon or show the loaded
 * sprite; isFirst picks the start-screen pair (mySprite, GooglePlayId) or the end-screen pair
 * (mySpriteEnd, GooglePlayIdEnd). A click opens a market URI built from the chosen id and destroys
 * the icon.
 */
using UnityEngine;

public class XmlImage : MonoBehaviour {

    /// <summary>
    /// Renderer that receives the loaded sprite.
    /// </summary>
    public SpriteRenderer myXmlImage;

    /// <summary>
    /// Chooses which of LoadXmlImage's two sprite and id pairs this icon uses.
    /// </summary>
    public bool isFirst;

    private TestConnect Testconnect;
    private LoadXmlImage loadXmlImage;

    //Awake()放在Start()前，Start()在第一次调用Update函数前执行，所以可以设置初始值

    void Awake()
    {
        if (isFirst)               //用于控制游戏首页左下角的图标
        {
            // Both components must be on an object named LoadAdsApp; Find returns null otherwise,
            // and the calls that follow then throw.
            loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
            Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();
            
            // The icon is hidden unless both the live check and the stored Connected flag are
            // true.
            if (!Testconnect.InternetConnect() || !Testconnect.Connected)
            {
                gameObject.SetActive(false);
            }
            
            // This block runs even after the icon was hidden above, so the sprite can be assigned
            // while the object stays inactive.
            if (Testconnect.Connected)
            {
                if (loadXmlImage.mySprite == null || loadXmlImage.GooglePlayId == string.Empty || loadXmlImage.GooglePlayId == null)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    myXmlImage.sprite = loadXmlImage.mySprite;  //赋导航图标
                }
            }           
        }       
        
        else                      //用于控制游戏结束界面左下角的图标
        {
            loadXmlImage = GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>();
            Testconnect = GameObject.Find("LoadAdsApp").GetComponent<TestConnect>();

            if (!Testconnect.InternetConnect() || !Testconnect.Connected)
            {
                gameObject.SetActive(false);
            }

            if (Testconnect.Connected)
            {
                if (loadXmlImage.mySpriteEnd == null || loadXmlImage.GooglePlayIdEnd == string.Empty || loadXmlImage.GooglePlayIdEnd == null)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    myXmlImage.sprite = loadXmlImage.mySpriteEnd;  //赋导航图标
                }
            }           
        }
    }

    /// <summary>
    /// Unity calls this when the pointer is pressed over this object's collider.
    /// </summary>
    void OnMouseDown()
    {
        gotoLink();
    }

    //跳转到游戏的GooglePlay页面
    private void gotoLink()
    {
        if (isFirst)
        {
            if (loadXmlImage.mySprite != null || loadXmlImage.GooglePlayId != string.Empty || loadXmlImage.GooglePlayId != null)
            {
                // Destroy takes effect only at the end of the frame, so the next line still runs
                // and opens the URL.
                Destroy(gameObject);
                Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayId);
            }
        }
        else
        {
            if (loadXmlImage.mySpriteEnd != null || loadXmlImage.GooglePlayIdEnd != string.Empty || loadXmlImage.GooglePlayIdEnd != null)
            {
                Destroy(gameObject);
                Application.OpenURL("market://details?id=" + loadXmlImage.GooglePlayIdEnd);
            }
        }
    }

    //销毁XmlImage图片
    private void DestroyXmlImage()
    {
        Destroy(gameObject);
    }


	void Start () {
	}
	
	void Update () {
	}
}
