/*
 * Keeps the dragged object under the cursor, 20 units in front of the main camera.
 */
using UnityEngine;

public class MouseDrag : MonoBehaviour {
	
	void OnMouseDrag()
	{
		Vector3 pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 20);
		Vector3 newpos = Camera.main.ScreenToWorldPoint (pos);
		transform.position = newpos;
	}
}
