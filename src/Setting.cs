/*
 * Runs the in-game settings button. Each tap toggles a menu that fans the home, music and
 * more-games buttons out to set positions or gathers them back under the button. A static accessor
 * lets OnMusic and OffMusic reach the music buttons. While a toggle animates, the settings
 * collider is off, so taps cannot overlap.
 */
using UnityEngine;
using System.Collections;

public class Setting : MonoBehaviour {

	public GameObject home;
	public GameObject musicOn;
	public GameObject musicOff;
	public GameObject moreGame;
	public Transform homePos;
	public Transform musicPos;
	public Transform morePos;


	/// <summary>
	/// Looked up once and cached; Unity makes a destroyed cached instance compare equal to null, so
	/// a later scene finds its own Setting again.
	/// </summary>
	private static Setting set = null;
	public static Setting Set
	{
		get 
		{
			if(set == null)
			{
				set = FindObjectOfType<Setting>();
			}
			return set;
		}
	}
	/// <summary>
	/// True while the menu is open or opening; every tap flips it before Settings runs.
	/// </summary>
	bool check;
	void OnMouseDown()
	{
		check =!check;
		StartCoroutine(Settings());
	}
	IEnumerator Settings()
	{
		if(check)
		{
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			gameObject.GetComponent<Animator>().enabled = true;
			gameObject.GetComponent<Animator>().SetInteger("state", 0);
			// Staggered starts make all three arrive together: moreGame runs from 0 to 1.0 s, home
			// from 0.3 to 1.0 s and music from 0.6 to 1.0 s. The final wait re-enables the button
			// at 1.1 s.
			iTween.MoveTo(moreGame.gameObject, iTween.Hash( "position", morePos.position, "time", 1, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(home.gameObject, iTween.Hash( "position", homePos.position, "time", 0.7f, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds(0.3f);
			iTween.MoveTo(musicOn.gameObject, iTween.Hash( "position", musicPos.position, "time", 0.4f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(musicOff.gameObject, iTween.Hash( "position", musicPos.position, "time", 0.4f, "easetype", iTween.EaseType.linear));

			yield return new WaitForSeconds(0.5f);
			gameObject.GetComponent<Animator>().enabled = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = true;

			home.GetComponent<BoxCollider2D>().enabled = true;
			musicOn.GetComponent<BoxCollider2D>().enabled = true;
			musicOff.GetComponent<BoxCollider2D>().enabled = true;
			moreGame.GetComponent<BoxCollider2D>().enabled = true;
		}

		if(!check)
		{
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			gameObject.GetComponent<Animator>().enabled = true;
			gameObject.GetComponent<Animator>().SetInteger("state", 1);
			iTween.MoveTo(moreGame.gameObject, iTween.Hash( "position", gameObject.transform.position, "time", 1, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(home.gameObject, iTween.Hash( "position", gameObject.transform.position, "time", 0.7f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(musicOn.gameObject, iTween.Hash( "position", gameObject.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.MoveTo(musicOff.gameObject, iTween.Hash( "position", gameObject.transform.position, "time", 0.5f, "easetype", iTween.EaseType.linear));

			// On closing, the child colliders go off at once, so the folding buttons cannot be
			// tapped; the one-second wait matches the longest return tween.
			home.GetComponent<BoxCollider2D>().enabled = false;
			musicOn.GetComponent<BoxCollider2D>().enabled = false;
			musicOff.GetComponent<BoxCollider2D>().enabled = false;
			moreGame.GetComponent<BoxCollider2D>().enabled = false;
			yield return new WaitForSeconds(1f);
			gameObject.GetComponent<Animator>().enabled = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = true;
		}
		
	}
}
