// Stands in for UnityEngine.UI.ScrollRect: a scroll view; it keeps its scroll position and settings, nothing moves by itself.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour
	{
		public RectTransform content;
		public Scrollbar horizontalScrollbar;
		public Scrollbar verticalScrollbar;
		float _horizontalNormalizedPosition;

		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public Vector2 velocity { get; set; }
		public float horizontalNormalizedPosition { get { return _horizontalNormalizedPosition; } set { _horizontalNormalizedPosition = value; } }

		public void StopMovement() => velocity = Vector2.zero;
	}
}
