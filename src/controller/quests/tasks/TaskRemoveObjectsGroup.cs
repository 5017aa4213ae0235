/*
 * Counts removed objects by group for remove-object tasks. Each removed object that has item info,
 * while the location module reports IsUser, passes that info with 1 to updateFilterByGroup.
 * Objects without info are skipped.
 */
using Brirerix.locations;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
	public class TaskRemoveObjectsGroup : TaskServiceAbstract
	{
		[Inject]
		public BrirerixObjectSignals BrirerixObjectSignals;

		[Inject]
		public ILocationModule LocationModule;

		protected override void StartListen()
		{
			BrirerixObjectSignals.OnRemoved.add(onRemoved);
		}

		protected override void StopListen()
		{
			BrirerixObjectSignals.OnRemoved.remove(onRemoved);
		}

		private void onRemoved(BrirerixObjectModel obj)
		{
			if (obj?.Info != null && LocationModule.IsUser)
			{
				updateFilterByGroup(obj.Info, 1);
			}
		}
	}
}
