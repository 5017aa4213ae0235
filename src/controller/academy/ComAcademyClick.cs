/*
 * Handles a tap on the academy: toggles the academy window while it is active, otherwise shows a
 * floating message that it is not active.
 */
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Glib.utils.commands;

namespace Brirerix.controller.academy
{
	public class ComAcademyClick : Command
	{
		[Mivotix.Di.Inject]
		public UIDataUtils UIDataUtils;
		[Mivotix.Di.Inject]
		public IUIRootManager UIRootManager;
		[Mivotix.Di.Inject]
		public AcademyProxy AcademyProxy;
		[Mivotix.Di.Inject]
		public FlyMessageCmds FlyMessageCmds;

		public override void execute()
		{
			base.execute();
			if (AcademyProxy.IsActive)
			{
				UIRootData data = UIDataUtils.AcademyWindowData();
				UIRootManager.Toggle(data);
			}
			else
			{
				FlyMessageCmds.FlyMessage(new TextData() { TextLink = "FlyMessage.AcademyNotActive" }, 1f);
			}
		}
	}
}
