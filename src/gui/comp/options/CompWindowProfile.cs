/*
 * Holds a window's header, description and two link buttons, BtnLinkConfirm and BtnLinkCancel;
 * Validate runs the base checks and then passes each of the four fields to AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp.options
{
	public class CompWindowProfile : CompRoot
	{
		[SerializeField]
		public LocalizeText Header;

		[SerializeField]
		public LocalizeText TxtDescription;

		[SerializeField]
		public TextGameButton BtnLinkConfirm;

		[SerializeField]
		public TextGameButton BtnLinkCancel;

		public override void Validate()
		{
			base.Validate();

			AssertNotNull(Header, "Header");
			AssertNotNull(TxtDescription, "TxtDescription");

			AssertNotNull(BtnLinkConfirm, "BtnLinkConfirm");
			AssertNotNull(BtnLinkCancel, "BtnLinkCancel");
		}
	}
}
