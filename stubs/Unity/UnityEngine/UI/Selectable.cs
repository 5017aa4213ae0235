// Stands in for UnityEngine.UI.Selectable: a UI control that can be pressed, hovered and selected while interactable.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
	{
		public bool interactable { get; set; } = true;
		protected bool isPointerInside { get; set; }
		protected bool isPointerDown { get; set; }

		// False when it, or an enabled CanvasGroup on it or above it, is not interactable.
		public virtual bool IsInteractable()
		{
			if (!interactable) return false;
			for (Transform t = transform; t != null; t = t.parent)
				foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
					if (g.enabled && !g.interactable) return false;
			return true;
		}

		public virtual void Select()
		{
			if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
		}

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			if (IsActive() && IsInteractable()) Select();
			isPointerDown = true;
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
			if (eventData.button == PointerEventData.InputButton.Left) isPointerDown = false;
		}

		public virtual void OnPointerEnter(PointerEventData eventData) => isPointerInside = true;
		public virtual void OnPointerExit(PointerEventData eventData) => isPointerInside = false;

		protected override void OnDisable()
		{
			isPointerDown = isPointerInside = false;
			base.OnDisable();
		}
	}
}
