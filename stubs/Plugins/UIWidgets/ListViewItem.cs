// Stand-in for UIWidgets' ListViewItem: one item view of a list; a click or a press on it raises its events.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UIWidgets
{
	public class ListViewItem : MonoBehaviour, IPointerClickHandler, IPointerDownHandler
	{
		public int Index = -1;
		public UnityEvent<ListViewItem> onClickItem = new UnityEvent<ListViewItem>();
		public UnityEvent<ListViewItem, PointerEventData> onItemDown = new UnityEvent<ListViewItem, PointerEventData>();

		public virtual void OnPointerClick(PointerEventData eventData) => onClickItem.Invoke(this);
		public virtual void OnPointerDown(PointerEventData eventData) => onItemDown.Invoke(this, eventData);
	}
}
