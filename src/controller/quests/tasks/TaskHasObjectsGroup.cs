/*
 * Tracks how many structures from the task's groups the user owns. When a task is added, it counts
 * objects on the current location that share any of its groups and adds only the amount above
 * recorded progress. After that, each bought structure with item info, while IsUser holds, adds 1
 * through updateFilterByGroup.
 */
using Brirerix.locations;
using Brirerix.model.proxy.quests;
using Brirerix.modules.shop;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
	internal class TaskHasObjectsGroup : TaskServiceAbstract
	{
		[Inject]
		public ShopSignals ShopSignals;

		[Inject]
		public ILocationModule LocationModule;

		protected override void StartListen()
		{
			ShopSignals.BUY_STRUCT_COMPLETE.add(onStructBought);
		}

		protected override void StopListen()
		{
			ShopSignals.BUY_STRUCT_COMPLETE.remove(onStructBought);
		}

		protected override void TaskAdded(QuestTaskModel task)
		{
			if (task.Groups != null && task.Groups.Count != 0 && LocationModule.IsUser)
			{
				updateByLocationCount(task);
			}
		}

		private void onStructBought(int goodId, BrirerixObjectModel obj)
		{
			if (obj?.Info != null && LocationModule.IsUser)
			{
				updateFilterByGroup(obj.Info, 1);
			}
		}

		private void updateByLocationCount(QuestTaskModel task)
		{
			// With 4 objects in the groups and progress 4, num is 0, so nothing is updated and
			// repeated adds do not double-count.
			int num = LocationModule.Current.GetObjectsCount((BrirerixObjectModel model) => model.Info.HasSomeGroup(task.Groups)) - task.Progress;
			if (num > 0)
			{
				updateTask(task, num);
			}
		}
	}
}
