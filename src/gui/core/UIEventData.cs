/*
 * Copies the pointer state of an existing PointerEventData into a new instance bound to a given
 * EventSystem. It adds a public FirstTarget field that the constructor leaves null.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.core
{
	public class UIEventData : PointerEventData
	{
		public GameObject FirstTarget;

		public UIEventData(EventSystem eventSystem, PointerEventData original) : base(eventSystem)
		{
			eligibleForClick = original.enterEventCamera;

			pointerId = original.pointerId;
			position = original.position;
			delta = original.delta;
			pressPosition = original.pressPosition;
			clickTime = original.clickTime;
			clickCount = original.clickCount;
			scrollDelta = original.scrollDelta;
			useDragThreshold = original.useDragThreshold;
			dragging = original.dragging;
			button = original.button;

			// Object references are copied as references, so both events point at the same
			// GameObjects.
			pointerEnter = original.pointerEnter;
			rawPointerPress = original.rawPointerPress;
			pointerDrag = original.pointerDrag;
			pointerCurrentRaycast = original.pointerCurrentRaycast;
			pointerPressRaycast = original.pointerPressRaycast;

			eligibleForClick = original.eligibleForClick;
			worldPosition = original.worldPosition;
			worldNormal = original.worldNormal;
		}
	}
}
