/*
 * Holds Btn, BtnCancel, an image, a cost item point and a text for the accept step of buying a
 * slot; Validate checks all five after the base checks.
 */
using UnityEngine;

namespace Brirerix.gui.comp.parallel
{
	public class CompParalCraftSlotBuyAccept : UIComp
	{
		[SerializeField]
		public GameButton Btn;

		[SerializeField]
		public GameButton BtnCancel;

		[SerializeField]
		public CompImage Image;

		[SerializeField]
		public item.CompItemPoint Cost;

		[SerializeField]
		public LocalizeText Txt;


		public override void Validate()
		{
			base.Validate();
			AssertNotNull(BtnCancel, "BtnCancel");
			AssertNotNull(Image, "Image");
			AssertNotNull(Cost, "Cost");
			AssertNotNull(Btn, "Btn");
			AssertNotNull(Txt, "Txt");
		}

	}

}
