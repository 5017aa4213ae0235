/*
 * Counts completed balancer slots for fill-slot tasks. On a slot state change, it checks that the
 * changed balancer is the user's own and that the slot at that index is complete, then passes 1 to
 * updateAll.
 */
using Brirerix.model.balancer;
using Brirerix.model.provider;
using Brirerix.model.proxy.quests;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
	internal class TaskFillBalancerContainers : TaskServiceAbstract
	{
		[Inject]
		public BalancerSignals BalancerSignals;

		[Inject]
		public BalancerProvider BalancerProvider;

		[Inject]
		public QuestProxy QuestProxy;

		protected override void StartListen()
		{
			BalancerSignals.SlotStateChanged.add(onSlotStateChanged);
		}

		protected override void StopListen()
		{
			BalancerSignals.SlotStateChanged.remove(onSlotStateChanged);
		}

		private void onSlotStateChanged(int gid, int index)
		{
			BalancerModel userBalancer = BalancerProvider.GetUserBalancer();
			if (userBalancer?.Gid == gid)
			{
				// A null order, a null slot or a missing balancer counts as not complete.
				if (userBalancer?.Order?.GetSlot(index)?.IsComplete ?? false)
				{
					updateAll(1);
				}
			}
		}
	}
}
