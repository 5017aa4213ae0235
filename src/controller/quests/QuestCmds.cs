/*
 * Gives the rest of the quest code one entry point for running quest commands. Each method asks
 * the injector for a command instance, passes its arguments through Init where that command takes
 * any, and executes it straight away.
 */
using Brirerix.model.proxy.quests;
using Mivotix.Di;

namespace Brirerix.controller.quests
{
	public class QuestCmds
	{
		[Inject]
		public IInjector Injector;

		/// <summary>
		/// Fills QuestProxy with the access flag and quests, which Activate and the window commands
		/// later read.
		/// </summary>
		public void Init()
		{
			Injector.GetInstance<CmdQuestsInit>().execute();
		}

		public void CheckNotification(int questUid, QuestNotification note)
		{
			Injector.GetInstance<CmdQuestCheckNotification>().Init(questUid, note).execute();
		}

		public void AddNewQuest(QuestModel model)
		{
			Injector.GetInstance<CmdQuestReceive>().Init(model).execute();
		}

		public void Activate()
		{
			Injector.GetInstance<CmdQuestsActivate>().execute();
		}

		public void UpdateQuest(int uid, int taskIndex, int delta)
		{
			Injector.GetInstance<CmdQuestUpdate>().Init(uid, taskIndex, delta).execute();
		}

		public void CompleteQuest(int uid)
		{
			Injector.GetInstance<CmdQuestComplete>().Init(uid).execute();
		}

		public void CancelQuest(int uid)
		{
			Injector.GetInstance<CmdQuestCancel>().Init(uid).execute();
		}

		public void ShowQuestListWindow()
		{
			Injector.GetInstance<CmdShowQuestListWindow>().Init().execute();
		}

		public void ShowQuestWindow(int questUid)
		{
			Injector.GetInstance<CmdShowQuestWindow>().Init(questUid).execute();
		}

		public void ShowTargetObject(QuestTaskModel taskModel)
		{
			Injector.GetInstance<CmdQuestShowTargetObject>().Init(taskModel).execute();
		}
	}
}
