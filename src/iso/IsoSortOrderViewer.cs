/*
 * A component that records the sorting order it receives and passes it to another iso target, so
 * the order can be watched on the object.
 */
using UnityEngine;
using Brirerix.utils;

namespace Brirerix.iso
{
	public class IsoSortOrderViewer : MonoBehaviour, IIsoTarget
	{
		public int SortOrder;
		public IIsoTarget IsoTarget;
		
		public void UpdateIsoSortingOrder(IntObject order)
		{
			SortOrder=order.value;
			IsoTarget.UpdateIsoSortingOrder(order);
		}

		/// <summary>
		/// Returns the viewer already on the object, or adds one if there is none.
		/// </summary>
		public static IsoSortOrderViewer AddComp(GameObject gameObject)
		{
			IsoSortOrderViewer comp = gameObject.GetComponent<IsoSortOrderViewer>();
			if (comp == null)
			{
				comp = gameObject.AddComponent<IsoSortOrderViewer>();
			}
			return comp;
		}
	}
}
