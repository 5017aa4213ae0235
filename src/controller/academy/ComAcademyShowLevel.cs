/*
 * Toggles the academy level window while the academy is active, telling it whether a new level was
 * reached. Init sets that flag before execute; without Init it is false.
 */
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Glib.utils.commands;

namespace Brirerix.controller.academy
{
	public class ComAcademyShowLevel : Command
	{
		[Mivotix.Di.Inject]
		public UIDataUtils UIDataUtils;

		[Mivotix.Di.Inject]
		public IUIRootManager UIRootManager;

		[Mivotix.Di.Inject]
		public AcademyProxy AcademyProxy;

		bool _isNewLevel;

		public ComAcademyShowLevel Init(bool isNewLevel)
		{
			_isNewLevel = isNewLevel;
			return this;
		}

		public override void execute()
		{
			base.execute();
			if (AcademyProxy.IsActive)
			{
				UIRootData data = UIDataUtils.AcademyLevelWindowData(_isNewLevel);
				UIRootManager.Toggle(data);
			}
		}
	}
}
