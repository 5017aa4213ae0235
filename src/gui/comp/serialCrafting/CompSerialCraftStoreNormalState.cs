/*
 * Holds one image for the normal store state and checks it.
 */
using UnityEngine;

namespace Brirerix.gui.comp.serialCrafting
{
	public class CompSerialCraftStoreNormalState : UIComp
	{
		public CompImage Image;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Image, "Image");
		}
	}
}
