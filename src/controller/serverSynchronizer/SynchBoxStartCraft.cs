/*
 * Logs a desync with the box index and id when the server rejects starting a box craft; acceptance
 * logs nothing.
 */
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchBoxStartCraft : SynchHandler<bool> {
		[Inject] public LogFacade LogFacade;

		private int _boxIndex;
		private int _boxId;

		public SynchBoxStartCraft Init(int boxIndex, int boxId) {
			_boxIndex = boxIndex;
			_boxId = boxId;
			return this;
		}

		protected override void SynchHandle(bool isAccess) {
			if (!isAccess) {
				LogFacade.AppError(1102, $"BoxStartCraftDesync boxIndex={_boxIndex} boxId={_boxId}");
			}
		}
	}
}
