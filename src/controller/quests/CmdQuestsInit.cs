/*
 * Asks the server for the starting quest state and copies the reply into the proxy. The access
 * flag is always stored. The activation time and quests are stored only when access is active.
 * Inited fires in either case, so listeners run even without access.
 */
using Glib;
using Glib.utils.commands;
using Brirerix.model.proxy.quests;
using Brirerix.net.bridge;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.controller.quests
{
	public class CmdQuestsInit : ICommand
	{
		[Inject]
		public QuestProxy QuestProxy;

		[Inject]
		public QuestSignals QuestSignals;

		[Inject]
		public INetBridge_Quests Srv;

		public void execute()
		{
			Srv.Init().addOnce(requestComplete);
		}

		private void requestComplete(bool isActive, int timestampActivate, List<QuestModel> quests)
		{
			QuestProxy.IsAccessPerformed = isActive;
			if (isActive)
			{
				QuestProxy.TimestampActivate = timestampActivate;
				foreach (QuestModel quest in quests)
				{
					QuestProxy.CurrentQuests.Add(quest.Uid, quest);
				}
			}
			QuestSignals.Inited.dispatch();
		}
	}
}
