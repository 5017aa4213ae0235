/*
 * Opens the privacy window configured to show the privacy policy text, naming its asset bundle key
 * and text bundle id.
 */
using Mivotix.Di;
using Glib.utils.commands;
using Brirerix.gui.core;
using Brirerix.gui.controls.privacy;
using Brirerix.gui.utils;

namespace Brirerix.controller {
	public class ComShowPrivacyPolicy : AsyncCommand {
		[Inject]
		public UIDataUtils UIDataUtils;
		[Inject]
        public IUIRootManager        ui;

		public ComShowPrivacyPolicy() {}

		public override void execute() {
			base.execute();

			var data = UIDataUtils.UIPrivacyData();
			data.Data = new UIPrivacyData {
				BundleKey = "PrivacyPolicy",
				TextBundleId = "privacy.policy"
			};
			ui.Open(data);
		}
	}
}
