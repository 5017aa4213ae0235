/*
 * Brings quests online once the player has access. If access is already recorded, it activates at
 * once. If no access trigger is configured, it asks the server directly; otherwise it waits for
 * the trigger event and then asks. A true server reply records access and the current server time,
 * fires AccessPerformed and activates. Activation builds view info for every current quest and
 * then starts the quest service.
 */
using Glib;
using Glib.utils.commands;
using Brirerix.catalystEvent;
using Brirerix.controller.quests.algorithms;
using Brirerix.model.proxy.quests;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;
namespace Brirerix.controller.quests
{
	public class CmdQuestsActivate : ICommand
	{
		[Inject]
		public QuestProxy QuestProxy;

		[Inject]
		public QuestSignals QuestSignals;

		[Inject]
		public QuestService QuestService;

		[Inject]
		public IServerTime ServerTime;

		[Inject]
		public GameEventsMng Events;

		[Inject]
		public INetBridge_Quests Srv;

		[Inject]
		public QuestViewInfoGenerator questViewInfoGenerator;

		private TriggerHandler _accessHandler;

		public void execute()
		{
			if (QuestProxy.IsAccessPerformed)
			{
				activate();
			}
			else if (QuestProxy.AccessTrigger == null)
			{
				access();
			}
			else
			{
				_accessHandler = Events.triggerHandler_byInfo(QuestProxy.AccessTrigger);
				_accessHandler.add(triggerComplete);
				_accessHandler.listen();
			}
		}

		private void triggerComplete()
		{
			_accessHandler.destroy();
			_accessHandler = null;
			access();
		}

		private void access()
		{
			Srv.Access().addOnce(requestComplete);
		}

		private void requestComplete(bool isActive)
		{
			QuestProxy.IsAccessPerformed = isActive;
			// A false reply stops here: access stays unset and the quest service is not started by
			// this command.
			if (QuestProxy.IsAccessPerformed)
			{
				QuestProxy.TimestampActivate = ServerTime.CurrentTime;
				QuestSignals.AccessPerformed.dispatch();
				activate();
			}
		}

		private void activate()
		{
			foreach (QuestModel questModel in QuestProxy.CurrentQuests.Values)
			{
				questViewInfoGenerator.GenerateQuestInfo(questModel);
			}
			QuestService.Start();
		}
	}
}
