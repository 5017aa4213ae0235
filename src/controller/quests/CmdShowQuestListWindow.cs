/*
 * Toggles the quest list window, but only after quest access has been performed. Its data object
 * is created through the injector on first use and kept on the proxy, so later toggles reuse the
 * same instance.
 */
using Glib.utils.commands;
using Brirerix.gui.controls.quest;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy.quests;
using Mivotix.Di;

namespace Brirerix.controller.quests
{
	public class CmdShowQuestListWindow : ICommand
	{
		[Inject]
		public UIDataUtils UIDataUtils;

		[Inject]
		public IUIRootManager ui;

		[Inject]
		public QuestProxy proxy;

		[Inject]
		public IInjector Injector;

		public CmdShowQuestListWindow Init()
		{
			return this;
		}

		public void execute()
		{
			if (!proxy.IsAccessPerformed)
			{
				return;
			}
			UIRootData uIRootData = UIDataUtils.QuestListWindowData();
			if (proxy.QuestListViewData == null)
			{
				proxy.QuestListViewData = Injector.InstantiateUnmapped<QuestListWindowData>();
			}
			uIRootData.Data = proxy.QuestListViewData;
			ui.Toggle(uIRootData);
		}
	}
}
