using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

namespace UIWidgets
{

	/// <summary>
	/// Accordion item.
	/// </summary>
	[Serializable]
	public class AccordionItem
	{
		/// <summary>
		/// Toggle object.
		/// </summary>
		public GameObject ToggleObject;

		/// <summary>
		/// Content object.
		/// </summary>
		public GameObject ContentObject;

		/// <summary>
		/// Is opened?
		/// </summary>
		public bool Open;

		/// <summary>
		/// Current coroutine.
		/// </summary>
		[HideInInspector]
		public Coroutine CurrentCoroutine;

		/// <summary>
		/// Content object RectTransform.
		/// </summary>
		[HideInInspector]
		public RectTransform ContentObjectRect;

		/// <summary>
		/// Content object layout element.
		/// </summary>
		[HideInInspector]
		public LayoutElement ContentLayoutElement;

		/// <summary>
		/// ContentObject height.
		/// </summary>
		[HideInInspector]
		public float ContentObjectHeight;

		/// <summary>
		/// ContentObject width.
		/// </summary>
		[HideInInspector]
		public float ContentObjectWidth;
	}

	/// <summary>
	/// Accordion event.
	/// </summary>
	[Serializable]
	public class AccordionEvent : UnityEvent<AccordionItem>
	{
	}

	/// <summary>
	/// AccordionItem component.
	/// Sends event when AccordionItem toggle changed.
	/// </summary>
	[AddComponentMenu("UI/UIWidgets/AccordionItemComponent")]
	public class AccordionItemComponent : MonoBehaviour, IPointerClickHandler, ISubmitHandler
	{
		/// <summary>
		/// OnClick event.
		/// </summary>
		public UnityEvent OnClick = new UnityEvent();
		
		/// <summary>
		/// Handle the specified eventData.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		public virtual void OnPointerClick(PointerEventData eventData)
		{
			// Only the left button toggles. Right and middle clicks are dropped so they neither
			// open nor close the item.
			if (eventData.button != PointerEventData.InputButton.Left)
			{
				return;
			}
			
			// OnClick carries no data, so each listener must already know which item this
			// component belongs to.
			OnClick.Invoke();
		}

		/// <summary>
		/// Handle the specified eventData.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		public virtual void OnSubmit(BaseEventData eventData)
		{
			// Submit from keyboard or gamepad through the EventSystem raises the same OnClick as a
			// left click, so both input paths toggle the item the same way.
			OnClick.Invoke();
		}
	}
}
