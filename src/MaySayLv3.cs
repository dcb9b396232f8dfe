/*
 * Drags a dryer tool that follows the mouse. While it overlaps a "box" trigger, it plays sound,
 * shows an effect, adds to a timer and fades the vetban sprite. Releasing it with under five
 * seconds on the timer sends it back through the manager, and releasing it after five starts
 * SayDay. Leaving the box hides the effect and shows the manager's guide arrow again.
 */
using UnityEngine;

public class MaySayLv3 : MonoBehaviour {
	public GameObject effect;
	public GameObject vetban;
	/// <summary>
	/// Seconds spent over the box, summed across every visit; nothing here resets it.
	/// </summary>
	private float time;
	private Level3Manager level3Manager;

	private AudioSource audiosource;

	// Use this for initialization
	void Start () {
		level3Manager = FindObjectOfType<Level3Manager>();

		audiosource = GetComponent<AudioSource>();

	}
	
	private void OnMouseDrag()
	{
		// The z of 20 is the distance from the camera at which the cursor is placed in world
		// space.
		Vector3 mouseScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
		Vector3 pos = Camera.main.ScreenToWorldPoint(mouseScreenPos);
		transform.position = pos;
	}

	private void OnMouseDown()
	{
		level3Manager.DragMaySay();
	}

	private void OnMouseUp()
	{
		if(time <5)
		{
			effect.SetActive(false);

			audiosource.enabled = false;

			level3Manager.muitenhuongdan.SetActive(false);
			StartCoroutine(level3Manager.MoveBackMaySay());
		}
		else if(time>5)
		{
			effect.SetActive(false);

			audiosource.enabled = false;
			StartCoroutine(level3Manager.SayDay());
		}
	}

	private void OnTriggerStay2D(Collider2D other)
	{
		if(other.tag == "box")
		{
			audiosource.enabled = true;
			effect.SetActive(true);

			time += Time.deltaTime;
			// Alpha drops by deltaTime/6 each frame, so starting from 1, five seconds of overlap
			// leaves about 0.17.
			vetban.GetComponent<SpriteRenderer>().color -= new Color(0,0,0,Time.deltaTime/6);

			level3Manager.muitenhuongdan.SetActive(false);

			if(time>5)
			{
				level3Manager.sound.SuccessOne();
				effect.SetActive(false);

				audiosource.enabled = false;

				gameObject.GetComponent<Animator>().enabled = false;
				// With the collider off, trigger callbacks stop and the timer stops growing.
				gameObject.GetComponent<BoxCollider2D>().enabled = false;
			}

		}
	}
	private void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag == "box")
		{
			effect.SetActive(false);

			audiosource.enabled = false;

			gameObject.GetComponent<Animator>().enabled = false;

			level3Manager.muitenhuongdan.SetActive(true);


		}
	}
}
