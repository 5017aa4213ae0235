/*
 * Toggles the academy heart window showing the count passed to Init, only while the academy is
 * active; without Init the count is zero.
 */
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Glib.utils.commands;

namespace Brirerix.controller.academy
{
	public class ComAcademyShowHeart : Command
	{
		[Mivotix.Di.Inject]
		public UIDataUtils UIDataUtils;

		[Mivotix.Di.Inject]
		public IUIRootManager UIRootManager;

		[Mivotix.Di.Inject]
		public AcademyProxy AcademyProxy;

		int _count;

		public ComAcademyShowHeart Init(int count)
		{
			_count = count;
			return this;
		}

		public override void execute()
		{
			base.execute();
			if (AcademyProxy.IsActive)
			{
				UIRootData data = UIDataUtils.AcademyHeartWindowData();
				data.Data = _count;

				UIRootManager.Toggle(data);
			}
		}
	}
}
