/*
 * Keys for the privacy window's description text, read by UiWindowPrivacy.
 */
namespace Brirerix.gui.controls.privacy
{
	public class UIPrivacyData
	{
		public string BundleKey;
		public string TextBundleId;
	}
}
