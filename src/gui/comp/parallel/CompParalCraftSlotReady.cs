/*
 * Holds one image for a ready slot and checks it after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.parallel
{
	public class CompParalCraftSlotReady : UIComp
	{
		[SerializeField]
		public CompImage Image;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Image, "Image");

		}
	}
}
