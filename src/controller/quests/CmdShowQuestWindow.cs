/*
 * Toggles the window for a single quest and passes the quest uid as the window data. Nothing
 * happens without quest access or when the uid is negative.
 */
using Glib.utils.commands;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy.quests;
using Mivotix.Di;

namespace Brirerix.controller.quests
{
	public class CmdShowQuestWindow : ICommand
	{
		[Inject]
		public IUIRootManager ui;

		[Inject]
		public UIDataUtils UIDataUtils;

		[Inject]
		public QuestProxy proxy;

		private int _questUid;

		public CmdShowQuestWindow Init(int questUid)
		{
			_questUid = questUid;
			return this;
		}

		public void execute()
		{
			if (proxy.IsAccessPerformed && _questUid >= 0)
			{
				UIRootData uIRootData = UIDataUtils.QuestWindowData();
				uIRootData.Data = _questUid;
				ui.Toggle(uIRootData);
			}
		}
	}
}
