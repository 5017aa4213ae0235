/*
 * Adds a price item point to the payment entry base, checked after the inherited checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.payment
{
	public class CompPaymentItemVirtual : CompPaymentItemBase
	{
		[SerializeField]
		public item.CompItemPoint Price;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Price, "Price");

		}

	}

}
