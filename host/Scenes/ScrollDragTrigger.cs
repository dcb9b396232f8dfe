// Stands in for what the Unity scene puts on a scroll list: an EventTrigger that calls the list's
// begin-drag and end-drag methods, and a ScrollRect that moves the list's content panel with the
// pointer along the list's axes. The list snaps by its own code once the drag ends.
using StandIn;
using UnityEngine;

namespace Host
{
	public class ScrollDragTrigger : MonoBehaviour
	{
		public MonoBehaviour target;
		public string beginDrag = "StartDrag";
		public string endDrag = "EndDrag";
		public RectTransform content;
		public bool horizontal;
		public bool vertical = true;
		Vector3 pressedAt;
		Vector2 contentAt;

		void OnMouseDown()
		{
			pressedAt = Pointer();
			contentAt = content.anchoredPosition;
			Player.Send(target, beginDrag);
		}

		void OnMouseDrag()
		{
			Vector3 now = Pointer();
			Vector2 at = content.anchoredPosition;
			content.anchoredPosition = new Vector2(horizontal ? contentAt.x + now.x - pressedAt.x : at.x,
				vertical ? contentAt.y + now.y - pressedAt.y : at.y);
		}

		void OnMouseUp()
		{
			Player.Send(target, endDrag);
		}

		static Vector3 Pointer()
		{
			return Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
		}
	}
}
