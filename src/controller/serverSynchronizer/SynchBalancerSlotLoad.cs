/*
 * Logs a desync with the stored module id and slot index when the server reports failure; the
 * module id and slot index the server sends are not compared.
 */
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchBalancerSlotLoad : SynchHandler<int, int, bool> {
		[Inject]
		public LogFacade LogFacade;
		
		private int _moduleId; 
		private int _slotIndex;

		public SynchBalancerSlotLoad Init(int moduleId, int slotIndex) {
			_moduleId = moduleId;
			_slotIndex = slotIndex;
			return this;
		}

		protected override void SynchHandle(int moduleId, int slotIndex, bool isSuccess) {
			if (!isSuccess) {
				LogFacade.AppError(202, $"BalancerSlotLoadedDesync moduleId={_moduleId} slotIndex={_slotIndex}");
			}
		}
	}
}
