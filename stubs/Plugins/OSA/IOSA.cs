// Stand-in for OSA's IOSA: the drag entry points of an Optimized ScrollView Adapter list.
using UnityEngine.EventSystems;

namespace Com.TheFallenGames.OSA.Core
{
	public interface IOSA
	{
		void OnBeginDrag(PointerEventData eventData);
		void OnDrag(PointerEventData eventData);
		void OnEndDrag(PointerEventData eventData);
	}
}
