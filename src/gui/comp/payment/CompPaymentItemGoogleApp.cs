/*
 * Adds a price text to the payment entry base and checks it after the inherited checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.payment
{
	public class CompPaymentItemGoogleApp : CompPaymentItemBase
	{
		[SerializeField]
		public LocalizeText TextPrice;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(TextPrice, "TextPrice");

		}
	}
}
