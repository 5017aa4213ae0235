/*
 * Holds the single button of a buy slot's normal state and checks it.
 */
using UnityEngine;

namespace Brirerix.gui.comp.parallel
{
	public class CompParalCraftSlotBuyNormal : UIComp
	{
		[SerializeField]
		public GameButton Btn;

		public override void Validate()
		{
			base.Validate();
			AssertNotNull(Btn, "Btn");
		}
	}
}
