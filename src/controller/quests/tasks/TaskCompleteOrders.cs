/*
 * Counts collected order awards toward complete-orders tasks. Each award collection passes 1 to
 * updateAll and ignores the order id and both item lists.
 */
using System.Collections.Generic;
using Brirerix.controller.orders;
using Brirerix.items;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
	internal class TaskCompleteOrders : TaskServiceAbstract
	{
		[Inject]
		public OrderSignals OrderSignals;

		protected override void StartListen()
		{
			OrderSignals.AWARD_COLLECTED.add(onAwardCollected);
		}

		protected override void StopListen()
		{
			OrderSignals.AWARD_COLLECTED.remove(onAwardCollected);
		}

		private void onAwardCollected(int arg1, List<ItemPoint> arg2, List<ItemPoint> arg3)
		{
			updateAll(1);
		}
	}
}
