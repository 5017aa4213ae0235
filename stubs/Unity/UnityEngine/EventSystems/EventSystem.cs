// Stands in for UnityEngine.EventSystems.EventSystem: the UI's event hub; it keeps the selection and finds UI under the pointer.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		static readonly List<EventSystem> _systems = new List<EventSystem>();

		public static EventSystem current => _systems.Count > 0 ? _systems[0] : null;

		public int pixelDragThreshold { get; set; } = 10;
		public GameObject currentSelectedGameObject { get; private set; }

		public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;

		// True when the mouse (-1, or any id while no finger touches: the game's desktop input makes the mouse finger 0) or the finger with that id is over (as Rect.Contains: min inclusive, max exclusive) an active graphic that takes raycasts, under a canvas (the canvases lie on the screen: a world point is its pixel).
		public bool IsPointerOverGameObject(int pointerId)
		{
			Vector2 p;
			if (pointerId < 0 || Input.touches.Length == 0) p = Input.mousePosition;
			else
			{
				int i = System.Array.FindIndex(Input.touches, t => t.fingerId == pointerId);
				if (i < 0) return false;
				p = Input.touches[i].position;
			}
			var corners = new Vector3[4];
			foreach (Graphic g in Graphic.active)
			{
				if (!g.raycastTarget || g.rectTransform == null || g.GetComponentsInParent<Canvas>(false).Length == 0) continue;
				g.rectTransform.GetWorldCorners(corners);
				if (p.x >= corners[0].x && p.x < corners[2].x && p.y >= corners[0].y && p.y < corners[2].y) return true;
			}
			return false;
		}

		protected override void OnEnable() { base.OnEnable(); _systems.Add(this); }
		protected override void OnDisable() { _systems.Remove(this); base.OnDisable(); }
	}
}
