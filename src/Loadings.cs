/*
 * Runs the timed wait on a loading scene, then opens the chosen level. Start reads loadTime,
 * showTime and caseToUse from the LoadRemotePolicy component on the LoadAdsApp object and picks a
 * flow. Case 1 hides the Canvas, may show an interstitial, then animates and counts seconds. Case
 * 2 animates and counts seconds, trying an interstitial once showTime is reached. Case 3 tries an
 * interstitial and moves on at once. Every flow ends in Next, and any other caseToUse value starts
 * none of them.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;



public class Loadings : MonoBehaviour {
	private GameObject canvasPause;
	public GameObject[] bgSound;
	private int loadTime=5;
	private int showTime=2;
	private int caseToUse=2;

	private int timeSpend=-1;

	void Start () {

		MyAdsManager.HideBanner();

		loadTime= GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
		showTime= GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
		caseToUse= GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse;

		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled=false;
		switch(caseToUse)
		{
		case 1:
			// Case 1 counts up from 0 in loadingCase; case 2 starts at -1 because doLoadingCount
			// adds one before it compares.
			timeSpend=0;
			docase1();
			break;
		case 2:
			timeSpend=-1;
			docase2();
			break;
		case 3:
			timeSpend=-1;
			docase3();
			break;

		}




	}




	void loadingCase(){
		
		// Starting from 0, with the first call one second after startCaseone, loadTime 5 reaches 5
		// on the fifth call, about five seconds in, and then stops the timer and runs Next.
		timeSpend++;

		Debug.Log("timer "+timeSpend);
		if(timeSpend>=loadTime)
		{
			CancelInvoke();
			Next(); 
		}

	}
	public void startCaseone(){
		canvasPause.SetActive(true);
		// The Animator speed scales with the wait: loadTime 5 gives 2/5 = 0.4, so a clip two
		// seconds long at normal speed spans the five seconds. loadTime 0 gives infinity, since
		// float division does not throw.
		float animationShow =2.0f/loadTime;
		Debug.Log("animationShow "+animationShow);
		GameObject.Find("ImageLoad").GetComponent<Animator>().speed =animationShow;
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled=true;

		InvokeRepeating("loadingCase",1f,1f);

	}




	void docase1()
	{
		// The Canvas is looked up before it is hidden because GameObject.Find only returns active
		// objects; startCaseone relies on this reference to show it again.
		canvasPause = GameObject.Find("Canvas");
		canvasPause.SetActive(false);
		if( MyAdsManager.GetNumAdsShow()<4){
			Debug.Log("MyAdsManager.interstitial.IsLoaded()  "+MyAdsManager.interstitial.IsLoaded());
			if(MyAdsManager.interstitial.IsLoaded())
			{
		
				Invoke("startCaseone",0.5f);
				MyAdsManager.ShowInterStitial();
			}
			else
			{
				startCaseone();
			}
		}
		else
		{
			startCaseone();
		}

	}

	void docase2()
	{

		float animationShow =2.0f/loadTime;
		GameObject.Find("ImageLoad").GetComponent<Animator>().speed =animationShow;
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled=true;
		doLoadingCount();

		// With loadTime 0 no timer runs: the call above has already run Next, and this branch
		// then shows an interstitial or runs Next again.
		if(loadTime==0)
		{
			if( MyAdsManager.GetNumAdsShow()<4){
				if(MyAdsManager.interstitial.IsLoaded())
				{
					CancelInvoke();
					MyAdsManager.ShowInterStitial();
				}
				else
				{
					Next();
				}
			}
			else
			{
				Next();
			}

		
		}
		else
		{
			InvokeRepeating("doLoadingCount",1f,1f);
		}
		
	}

	void docase3()
	{

		GameObject.Find("Canvas").SetActive(false);
		if( MyAdsManager.GetNumAdsShow()<4){
			if(MyAdsManager.interstitial.IsLoaded())
			{
				MyAdsManager.ShowInterStitial();
			}
		}

		Next();
	}
	void ShowInterStitial(){
		if( MyAdsManager.GetNumAdsShow()<4)
		{
			if(MyAdsManager.interstitial.IsLoaded())
			{
				// A loaded ad ends the wait early: the timer is cancelled and Next starts the
				// scene load before the ad is shown.
				CancelInvoke();
				Next();  
				MyAdsManager.ShowInterStitial();
			}
		}
	}
	void Update () {



	}

	void doLoadingCount()
	{
		// With timeSpend starting at -1, the direct call from docase2 makes it 0. For loadTime 5
		// and showTime 2 the repeating calls give 1 to 5, trying an interstitial at 2, 3 and 4 and
		// running Next at 5.
		timeSpend++;
		if(timeSpend>=loadTime)
		{
			Debug.Log("Done Loading");
			CancelInvoke();
			Next();   
		}
		else if(timeSpend>=showTime)
		{
			ShowInterStitial();
		}
	}


	public void Next()
	{
		PlayerPrefs.SetInt("LoadLoad",1);
		// PlayerPrefs.GetInt returns 0 for a missing key. With startlevel not 20, nowplay 0 to 2
		// enables bgSound[0], 3 to 6 bgSound[1], 7 to 10 bgSound[2], and 11 and up none; nowplay 4
		// loads Level5.
		int nowLever = PlayerPrefs.GetInt("nowplay");
		int startLevel= PlayerPrefs.GetInt("startlevel");
		if(startLevel!=20)
		{
			if(nowLever< 3)
			{
				bgSound[0].SetActive(true);
			}
			else if(nowLever >= 3 && nowLever < 7)
			{
				bgSound[1].SetActive(true);
			}
			else if(nowLever >= 7 && nowLever < 11)
			{
				bgSound[2].SetActive(true);
			}
			
			SceneManager.LoadScene("Level" + (nowLever+1));
		}else if(startLevel==20)
		{
				bgSound[0].SetActive(true);
				SceneManager.LoadScene("SelectLevel");		
		}
		
	}
	private void OnDestroy()
	{

	}
}
