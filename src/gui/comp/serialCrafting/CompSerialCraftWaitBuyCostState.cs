/*
 * Holds cancel and buy buttons and a cost item point; Validate checks all three after the base
 * checks.
 */
using UnityEngine;
using DG.Tweening;

namespace Brirerix.gui.comp.serialCrafting
{
	public class CompSerialCraftWaitBuyCostState : UIComp
	{
		public GameButton CancelBtn;
		public GameButton BuyBtn;
		public item.CompItemPoint Cost;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(CancelBtn, "CancelBtn");
			AssertNotNull(Cost, "Cost");
			AssertNotNull(BuyBtn, "BuyBtn");
		}
	}
}
