/*
 * Holds a keyed item point for the normal state and a GameObject for the empty state; Validate
 * checks both.
 */
using UnityEngine;

namespace Brirerix.gui.comp.orders
{
	public class CompOrderNeedItemRenderer : UIComp
	{
		[SerializeField]
		public item.CompItemPointWithKey NormalState;

		[SerializeField]
		public GameObject EmptyState;

		public override void Validate()
		{
			base.Validate();
			AssertNotNull(NormalState, "NormalState");
			AssertNotNull(EmptyState, "EmptyState");
		}
	}
}
