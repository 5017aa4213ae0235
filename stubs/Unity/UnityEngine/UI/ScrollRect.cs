// Stands in for UnityEngine.UI.ScrollRect: a scroll view; it keeps its scroll position, whose change raises onValueChanged, and nothing moves by itself.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour
	{
		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		public RectTransform viewport;
		public Scrollbar horizontalScrollbar;
		public Scrollbar verticalScrollbar;
		public ScrollRectEvent onValueChanged = new ScrollRectEvent();
		Vector2 _normalizedPosition;

		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public Vector2 velocity { get; set; }

		public Vector2 normalizedPosition
		{
			get { return _normalizedPosition; }
			set
			{
				if (_normalizedPosition == value) return;
				_normalizedPosition = value;
				// The setter raises the event at once here; Unity raises onValueChanged from its
				// LateUpdate after the content has moved.
				onValueChanged.Invoke(value);
			}
		}
		public float horizontalNormalizedPosition { get { return _normalizedPosition.x; } set { normalizedPosition = new Vector2(value, _normalizedPosition.y); } }
		public float verticalNormalizedPosition { get { return _normalizedPosition.y; } set { normalizedPosition = new Vector2(_normalizedPosition.x, value); } }

		public void StopMovement() => velocity = Vector2.zero;
	}
}
