// Stand-in for the publisher's ad kit on the object "LoadAdsApp" (an ad service, not rebuilt):
// the remote ad policy at the loading screen's own defaults, the connection test, and the promo
// icons, which stay empty while no promo server answers.
using UnityEngine;

public class LoadRemotePolicy : MonoBehaviour
{
	public int loadTime = 5;
	public int showTime = 2;
	public int caseToUse = 2;
}

public class TestConnect : MonoBehaviour
{
	public bool Connected;

	/// <summary>Asks the device whether it can reach the network, and remembers the answer.</summary>
	public bool InternetConnect()
	{
		Connected = Application.internetReachability != NetworkReachability.NotReachable;
		return Connected;
	}
}

public class LoadXmlImage : MonoBehaviour
{
	public Sprite mySprite;
	public string GooglePlayId;
	public Sprite mySpriteEnd;
	public string GooglePlayIdEnd;
}
