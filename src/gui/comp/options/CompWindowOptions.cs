/*
 * Holds the scene references of an options window: header, description and social texts, social
 * and document buttons, an error-sending button, and four CompSelectableStatesBtn toggles named
 * for music, sound, Facebook and Google. Validate runs the base checks first, then passes every
 * one of these fields, with its field name, to AssertNotNull.
 */
using UnityEngine;

namespace Brirerix.gui.comp.options
{
	public class CompWindowOptions : CompRoot
	{
		[SerializeField]
		public LocalizeText Header;

		[SerializeField]
		public GameButton BtnSocialFacebook;

		[SerializeField]
		public GameButton BtnSocialInsta;

		[SerializeField]
		public GameButton BtnSocialVK;

		[SerializeField]
		public TextGameButton BtnPrivatePolicy;

		[SerializeField]
		public TextGameButton BtnUserAgree;

		[SerializeField]
		public TextGameButton BtnSendError;

		[SerializeField]
		public LocalizeText TxtDescription;

		[SerializeField]
		public LocalizeText TxtWeAreInSocial;


		/// <summary>
		/// These four are selectable-state buttons, unlike the plain GameButton and TextGameButton
		/// fields above.
		/// </summary>
		[SerializeField]
		public CompSelectableStatesBtn BtnMusik;

		[SerializeField]
		public CompSelectableStatesBtn BtnSound;

		[SerializeField]
		public CompSelectableStatesBtn BtnFacebook;
		[SerializeField]
		public CompSelectableStatesBtn BtnGoogle;

		public override void Validate()
		{
			// Inherited references are checked before this window's own fields.
			base.Validate();

			AssertNotNull(Header, "Header");
			AssertNotNull(TxtWeAreInSocial, "TxtWeAreInSocial");

			AssertNotNull(BtnSocialFacebook, "BtnSocialFacebook");
			AssertNotNull(BtnSocialInsta, "BtnSocialInsta");
			AssertNotNull(BtnSocialVK, "BtnSocialVK");
			AssertNotNull(BtnPrivatePolicy, "BtnPrivatePolicy");
			AssertNotNull(BtnUserAgree, "BtnUserAgree");

			AssertNotNull(BtnSendError, "BtnSendError");
			AssertNotNull(TxtDescription, "TxtDescription");

			AssertNotNull(TxtDescription, "TxtDescription");

			AssertNotNull(BtnMusik, "BtnMusik");
			AssertNotNull(BtnSound, "BtnSound");
			AssertNotNull(BtnFacebook, "BtnFacebook");
			AssertNotNull(BtnGoogle, "BtnGoogle");
		}
	}

}
