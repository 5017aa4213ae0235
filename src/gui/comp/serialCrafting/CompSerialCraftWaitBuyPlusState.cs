/*
 * Holds one button and checks it after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.serialCrafting
{
	public class CompSerialCraftWaitBuyPlusState : UIComp
	{
		public GameButton Btn;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Btn, "Btn");
		}
	}
}
