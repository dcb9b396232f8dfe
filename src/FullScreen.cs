/*
 * Sets the camera aspect, UI raycast blocking and banner for each scene, and routes the Escape
 * key: open popups close first, otherwise the quit dialog toggles.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullScreen : MonoBehaviour
{

	public GameObject DialogQuit;
	GraphicRaycaster[] gr;
	public  bool EnableBanner;
	void Start(){
		// Forces a 5:3 aspect on the camera named Main Camera.
		GameObject.Find("Main Camera").GetComponent<Camera>().aspect = 1.6666666f;
		gr = FindObjectsOfType(typeof(GraphicRaycaster)) as GraphicRaycaster[];
		if (gr != null) {
			foreach (GraphicRaycaster gra in gr)
			{
			// Makes UI raycasts blocked by both 2D and 3D objects.
			gra.blockingObjects = GraphicRaycaster.BlockingObjects.All;			
			}
		}
		if(EnableBanner){
			MyAdsManager.ShowBanner();
		}else{
			MyAdsManager.HideBanner();
		}
	}
	void Update(){
		// Each press closes only the first open popup found, and the quit dialog toggles only when
		// none is open.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(GameObject.Find("TermOfUse2")!=null && GameObject.Find("TermOfUse2").activeSelf){
				GameObject.Find("TermOfUse2").GetComponent<TermOfUse>().ClosePopup();
				return;
			}
			if(GameObject.Find("TermOfUse1")!=null && GameObject.Find("TermOfUse1").activeSelf){
				GameObject.Find("TermOfUse1").GetComponent<TermOfUse>().ClosePopup();
				return;
			}
			if(GameObject.Find("xmlTems")!=null && GameObject.Find("xmlTems").activeSelf){
				GameObject.Find("xmlTems").SetActive(false);
				return;
			}
			if (DialogQuit != null) {
				showQuitDialog();				
			}
		}

	}
	
	public void showQuitDialog(){
		if (!DialogQuit.activeInHierarchy) 
		{
			// Pausing audio and time freezes the game behind the dialog; the else branch restores
			// both on close.
			AudioListener.pause = true;
			Time.timeScale = 0.0f;
			if(EnableBanner){
				MyAdsManager.HideBanner();
			}		
			DialogQuit.SetActive (true);	

		}else{
			AudioListener.pause = false;
			Time.timeScale = 1.0f;
			if(EnableBanner){
				MyAdsManager.ShowBanner();
			}		
			DialogQuit.SetActive (false);	
			
		}
	}	
}
