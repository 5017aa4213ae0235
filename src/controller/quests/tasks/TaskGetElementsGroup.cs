/*
 * Matches gained elements by group rather than by id. A positive delta of type 0 is resolved to
 * its item info, and that info is passed with the count to updateFilterByGroup. Deltas whose info
 * cannot be found are ignored.
 */
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
	internal class TaskGetElementsGroup : TaskServiceAbstract
	{
		[Inject]
		public ResourceSignals ResourceSignals;

		[Inject]
		public IItemInfoProvider ItemInfoProvider;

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
			if (item == null || item.count <= 0 || item.type != 0)
			{
				return;
			}
			Brirerix.model.items.ItemInfo info = ItemInfoProvider.getInfo(item, true);
			if (info != null)
			{
				updateFilterByGroup(info, item.count);
			}
		}
	}
}
