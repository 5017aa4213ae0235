/*
 * Holds an order's icon and its reward list; Validate checks both after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.orders
{
	public class CompOrderExistState : UIComp
	{
		[SerializeField]
		public CompImage Icon;
		[SerializeField]
		public list.CompSimpleList Rewards;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Icon, "Icon");
			AssertNotNull(Rewards, "Rewards");
		}
	}
}
