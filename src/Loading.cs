/*
 * Loading screen: fills a bar over two seconds, shows an interstitial, then loads the next level,
 * or SelectLevel when startlevel is 20.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

	public GameObject[] bgSound;
	public GameObject loadBar;

	IEnumerator Start () {		
		PlayerPrefs.SetInt("LoadLoad", 1);
		MyAdsManager.HideBanner();
		int nowlevel = PlayerPrefs.GetInt("nowplay");
		int startLevel = PlayerPrefs.GetInt("startlevel");
		if(startLevel!=20){
			// Picks background music by nowplay: below 3 the first, 3 to 6 the second, 7 to 10 the
			// third; 11 or more enables none.
			if(nowlevel < 3)
			{
				bgSound[0].SetActive(true);
			}
			else if(nowlevel >= 3 && nowlevel <7)
			{
				bgSound[1].SetActive(true);
			}
			else if(nowlevel >= 7 && nowlevel <11)
			{
				bgSound[2].SetActive(true);
			}
			// Example: nowplay 2 loads Level3.
			string nextlevel = "Level" + (nowlevel + 1);
			iTween.ScaleTo(loadBar.gameObject, iTween.Hash( "scale", new Vector3(1, 1, 1), "time", 2, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(2);
			MyAdsManager.ShowInterStitial();
			Application.LoadLevel(nextlevel);
		}else if (startLevel == 20) {
			bgSound[0].SetActive(true);	
			iTween.ScaleTo(loadBar.gameObject, iTween.Hash( "scale", new Vector3(1, 1, 1), "time", 2, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(2);
			MyAdsManager.ShowInterStitial();
			Application.LoadLevel("SelectLevel");
		}
	}
}
