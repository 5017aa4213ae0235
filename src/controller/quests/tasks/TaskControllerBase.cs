/*
 * Base for quest task controllers: a subclass starts watching for events in StartListen and stops
 * in StopListen, filters them with the target and group checks, and reports matches through
 * updateProgress. That call passes the quest uid, the task index and a delta to the injected
 * QuestCmds, so Task and QuestUid must be set before it.
 */
using Brirerix.confs;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.proxy.quests;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
	public abstract class TaskControllerBase
	{
		[Inject]
		public QuestCmds QuestCmds;

		public QuestTaskModel Task { get; set; }

		public int QuestUid { get; set; }

		public abstract void StartListen();

		public abstract void StopListen();

		protected void updateProgress(int delta = 1)
		{
			QuestCmds.UpdateQuest(QuestUid, Task.Index, delta);
		}

		protected bool checkTargets(int id)
		{
			// A null or empty Targets list rejects every id, so a task with no targets never
			// matches by id.
			return Task.Targets != null && Task.Targets.Count > 0 && Task.Targets.Contains(id);
		}

		protected bool checkTargets(ItemPoint item)
		{
			return Task.Targets != null && Task.Targets.Count > 0 && item != null && Task.Targets.Contains(item.id);
		}

		protected bool checkGroups(ItemInfo info)
		{
			// Likewise, empty or null Groups match nothing, and a null info is rejected.
			return Task.Groups != null && Task.Groups.Count > 0 && info != null && info.HasSomeGroup(Task.Groups);
		}

		protected bool checkGroups(ObjectInfo info)
		{
			return Task.Groups != null && Task.Groups.Count > 0 && info != null && info.HasSomeGroup(Task.Groups);
		}
	}
}
