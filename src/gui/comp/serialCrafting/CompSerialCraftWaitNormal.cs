/*
 * Holds one item point for a normal waiting slot and checks it.
 */
using UnityEngine;

namespace Brirerix.gui.comp.serialCrafting
{
	public class CompSerialCraftWaitNormal : UIComp
	{
		public item.CompItemPoint ItemPoint;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(ItemPoint, "ItemPoint");
		}
	}
}
