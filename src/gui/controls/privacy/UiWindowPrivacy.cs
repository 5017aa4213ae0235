/*
 * Privacy policy window: each dataChanged builds its description text from the data's bundle key
 * and text bundle id.
 */
using Brirerix.gui.comp;
using Brirerix.gui.core;
using Brirerix.model.proxy.localizeText;

namespace Brirerix.gui.controls.privacy
{
	public class UiWindowPrivacy : UiRootMediator<UIPrivacyData, CompWindowPolicy>
	{
		public UiWindowPrivacy() {}

		public override void dataChanged()
		{
			base.dataChanged();
			View.TxtDescription.Data = LocalizeTextUtils.GetTextDataWithSimpleParams(Data.BundleKey,Data.TextBundleId);
		}
	}
}
