/*
 * Keeps the per-type task services tracking the open tasks of unfinished quests. Start registers
 * each open task of the current quests, then subscribes to quests arriving from the server, quests
 * added locally and tasks becoming ready. Server quests go through the add-quest command. Once a
 * quest is added, its open tasks are registered, and a ready task is removed from its type's
 * service.
 */
using Glib.utils;
using Brirerix.controller.quests.tasks;
using Brirerix.model.proxy.quests;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.quests
{
	public class QuestService
	{
		[Inject]
		public QuestProxy QuestProxy;

		[Inject]
		public QuestSignals QuestSignals;

		[Inject]
		public QuestCmds QuestCmds;

		[Inject]
		public INetBridge_Quests Srv;

		[Inject]
		public TaskServiceBuilder TaskServiceBuilder;

		public void Start()
		{
			foreach (QuestModel value in QuestProxy.CurrentQuests.Values)
			{
				StartControllers(value);
			}
			Srv.QuestAdded.add(onQuestReceived);
			QuestSignals.QuestAdded.add(onQuestAdded);
			QuestSignals.TaskReady.add(onTaskReady);
		}

		private void onQuestReceived(QuestModel model)
		{
			QuestCmds.AddNewQuest(model);
		}

		private void onQuestAdded(int questUid)
		{
			StartControllers(QuestProxy.CurrentQuests.Get(questUid));
		}

		private void StartControllers(QuestModel model)
		{
			// Quests and tasks that can already complete are skipped, so no service is handed work
			// that is finished.
			if (model == null || model.CanComplete)
			{
				return;
			}
			foreach (QuestTaskModel task in model.Tasks)
			{
				if (!task.CanComplete)
				{
					TaskServiceAbstract taskServiceAbstract = TaskServiceBuilder.Get(task.Type);
					taskServiceAbstract.AddTask(task);
				}
			}
		}

		private void onTaskReady(int questUid, QuestTaskModel task)
		{
			if (task != null)
			{
				TaskServiceAbstract taskServiceAbstract = TaskServiceBuilder.Get(task.Type);
				taskServiceAbstract.RemoveTask(task);
			}
		}
	}
}
