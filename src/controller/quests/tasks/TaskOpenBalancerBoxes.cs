/*
 * Passes 1 to updateAll each time a box slot is collected; the slot value carried by the signal is
 * ignored.
 */
using Brirerix.model.box;
using Mivotix.Di;

namespace Brirerix.controller.quests.tasks
{
	internal class TaskOpenBalancerBoxes : TaskServiceAbstract
	{
		[Inject]
		public BoxSignals BoxSignals;

		protected override void StartListen()
		{
			BoxSignals.SlotCollected.add(onSlotCollected);
		}

		protected override void StopListen()
		{
			BoxSignals.SlotCollected.remove(onSlotCollected);
		}

		private void onSlotCollected(int obj)
		{
			updateAll(1);
		}
	}
}
