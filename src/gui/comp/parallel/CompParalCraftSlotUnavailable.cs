/*
 * Holds one text for an unavailable slot and checks it after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.parallel
{
	public class CompParalCraftSlotUnavailable : UIComp
	{
		[SerializeField]
		public LocalizeText Txt;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Txt, "Txt");
		}
	}

}
