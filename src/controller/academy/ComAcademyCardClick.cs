/*
 * Toggles the info window for an academy card and picks the max-level variant when the card's
 * recipe is at its top level. Init must run before execute to load the card info.
 */
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.academy;
using Brirerix.model.proxy;
using Glib.utils.commands;

namespace Brirerix.controller.academy
{
	public class ComAcademyCardClick : Command
	{
		[Mivotix.Di.Inject]
		public UIDataUtils UIDataUtils;

		[Mivotix.Di.Inject]
		public IUIRootManager UIRootManager;

		[Mivotix.Di.Inject]
		public AcademyProxy AcademyProxy;

		AcademyItemInfo _cardInfo;

		public ComAcademyCardClick Init(int itemId)
		{
			_cardInfo = AcademyProxy.GetItemInfo(itemId, true);
			return this;
		}

		public override void execute()
		{
			base.execute();
			// Does nothing while the academy is inactive.
			if (AcademyProxy.IsActive)
			{
				bool isMaxLevel = AcademyProxy.IsMaxRecipeLevel(_cardInfo.Id);
				UIRootData data = isMaxLevel ? UIDataUtils.AcademyMaxLevelCardWindowData() : UIDataUtils.AcademyCardWindowData();

				data.Data = _cardInfo;
				UIRootManager.Toggle(data);
			}
		}
	}
}
