/*
 * Tracks how many structures with target ids the user owns. When a task is added, it counts
 * matching objects on the current location and adds only the amount by which that count exceeds
 * the task's progress. After that, each structure bought while IsUser holds adds 1 through
 * updateFilterByTarget.
 */
using Brirerix.locations;
using Brirerix.model.proxy.quests;
using Brirerix.modules.shop;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
	internal class TaskHasObjects : TaskServiceAbstract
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
			if (task.Targets != null && task.Targets.Count != 0 && LocationModule.IsUser)
			{
				updateByLocationCount(task);
			}
		}

		private void onStructBought(int goodId, BrirerixObjectModel obj)
		{
			if (obj.Id >= 0 && LocationModule.IsUser)
			{
				updateFilterByTarget(obj.Id, 1);
			}
		}

		private void updateByLocationCount(QuestTaskModel task)
		{
			// With 5 matching objects and progress 3, num is 2 and the task gains 2; a gap of zero
			// or less leaves the task unchanged.
			int num = LocationModule.Current.GetObjectsCount((BrirerixObjectModel model) => task.Targets.Contains(model.Info.Id)) - task.Progress;
			if (num > 0)
			{
				updateTask(task, num);
			}
		}
	}
}
