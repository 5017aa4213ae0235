/*
 * Checks the force-craft cost the server charged against the expected cost using itemEquals with
 * true as its second argument, and logs the box index and id when they differ.
 */
using Brirerix.items;
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchBoxForceCraft : SynchHandler<ItemPoint> {
		[Inject] public LogFacade LogFacade;

		private ItemPoint _cost;
		private int _boxIndex;
		private int _boxId;

		public SynchBoxForceCraft Init(int boxIndex, int boxId, ItemPoint cost) {
			_boxIndex = boxIndex;
			_boxId = boxId;
			_cost = cost;
			return this;
		}

		protected override void SynchHandle(ItemPoint cost) {
			if (!cost.itemEquals(_cost, true)) {
				LogFacade.AppError(1101, $"BoxForceCraftDesync boxIndex={_boxIndex} boxId={_boxId}");
			}
		}
	}
}
