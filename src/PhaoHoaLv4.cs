/*
 * Starts the level 4 manager's fireworks step when clicked. The coroutine runs on this object.
 */
using UnityEngine;

public class PhaoHoaLv4 : MonoBehaviour 
{

	Level4Manager level4Manager;

	// Use this for initialization
	void Start () {
		level4Manager = FindObjectOfType<Level4Manager> ();
	}

	void OnMouseDown()
	{
		StartCoroutine (level4Manager.BanPhaoHoa ());
	}
}
