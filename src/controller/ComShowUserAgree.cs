/*
 * Opens the privacy window configured to show the user agreement text, naming its asset bundle key
 * and text bundle id.
 */
using Mivotix.Di;
using Glib.utils.commands;
using Brirerix.gui.core;
using Brirerix.gui.controls.privacy;
using Brirerix.gui.utils;

namespace Brirerix.controller {
	public class ComShowUserAgree : AsyncCommand {
		[Inject]
		public UIDataUtils UIDataUtils;
		[Inject]
        public IUIRootManager        ui;

		public ComShowUserAgree() {}

		public override void execute() {
			base.execute();

			var data = UIDataUtils.UIPrivacyData();
			data.Data = new UIPrivacyData {
				BundleKey = "UserAgreement",
				TextBundleId = "user.agreement"
			};
			ui.Open(data);
		}
	}
}
