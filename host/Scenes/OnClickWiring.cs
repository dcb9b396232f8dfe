// Stands in for a Unity button's OnClick list: a tap on the object calls the public method the
// scene wired to it. It adds no game behaviour; any scene may wire its buttons with it.
using System;
using UnityEngine;

namespace Host
{
	public class OnClickWiring : MonoBehaviour
	{
		public Action onClick;

		void OnMouseDown()
		{
			onClick();
		}

		/// <summary>Makes the button touchable and wires a tap on it to the method.</summary>
		public static void Wire(SceneBuilder scene, GameObject button, Action method)
		{
			scene.Touchable(button).AddComponent<OnClickWiring>().onClick = method;
		}
	}
}
