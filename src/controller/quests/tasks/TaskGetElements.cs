/*
 * Feeds gained elements into get-element tasks. Each positive item delta of type 0 is passed to
 * updateFilterByTarget with its id and count, so gaining 3 of item 12 offers 3 to tasks that
 * target 12.
 */
using Brirerix.items;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
	internal class TaskGetElements : TaskServiceAbstract
	{
		[Inject]
		public ResourceSignals ResourceSignals;

		protected override void StartListen()
		{
			ResourceSignals.PROCESS_ITEM_DELTA.add(onProccesItem);
		}

		protected override void StopListen()
		{
			ResourceSignals.PROCESS_ITEM_DELTA.remove(onProccesItem);
		}

		private void onProccesItem(ItemPoint item)
		{
			if (item != null && item.count > 0 && item.type == 0)
			{
				updateFilterByTarget(item.id, item.count);
			}
		}
	}
}
