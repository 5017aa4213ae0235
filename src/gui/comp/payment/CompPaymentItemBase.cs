/*
 * Base for payment entries with a button, count text and image; both subclasses call this
 * Validate, which checks these three after the base checks.
 */
using UnityEngine;
using UIWidgets;
using Brirerix.gui.comp.item;


namespace Brirerix.gui.comp.payment
{
	public class CompPaymentItemBase : UIComp
	{
		[SerializeField]
		public GameButton Btn;

		[SerializeField]
		public LocalizeText TxtCount;

		[SerializeField]
		public CompImage Image;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Btn, "Btn");
			AssertNotNull(Image, "Image");
			AssertNotNull(TxtCount, "TxtCount");
		}

	}
}
