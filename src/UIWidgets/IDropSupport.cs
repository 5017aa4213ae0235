/*
 * Drop-target contract for data of type T: asks whether a drop is accepted, then receives or
 * cancels it, each call with the pointer event.
 */
using UnityEngine.EventSystems;

namespace UIWidgets
{
	public interface IDropSupport<T>
	{
		bool CanReceiveDrop(T data, PointerEventData eventData);

		void Drop(T data, PointerEventData eventData);

		void DropCanceled(T data, PointerEventData eventData);
	}
}
