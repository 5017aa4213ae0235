/*
 * Holds a payment window's icon tabs, head text and two CompPaymentWindowState panels, one for
 * diamonds and one for coins; Validate checks all four after the base checks.
 */
using UnityEngine;
using UIWidgets;
using Brirerix.gui.comp.item;



namespace Brirerix.gui.comp.payment
{
	public class CompPaymentWindow : CompRoot
	{
		[SerializeField]
		public TabsIcons Tabs;

		[SerializeField]
		public LocalizeText TxtHead;

		[SerializeField]
		public CompPaymentWindowState Diamonds;

		[SerializeField]
		public CompPaymentWindowState Coins;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(TxtHead, "TxtHead");
			AssertNotNull(Tabs, "Tabs");
			AssertNotNull(Diamonds, "Diamonds");
			AssertNotNull(Coins, "Coins");
		}

	}
}
