/*
 * Checks that the server's timer uid for a started craft matches the one given to Init, and logs
 * the object id and both uids on a mismatch.
 */
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchCraftStart : SynchHandler<int> {
		[Inject]
		public LogFacade LogFacade;
		
		private int _objId;
		private int _timerUid;

		public SynchCraftStart Init(int objId, int timerUid) {
			_objId = objId;
			_timerUid = timerUid;
			return this;
		}

		protected override void SynchHandle(int timerUid) {
			if (_timerUid != timerUid) {
				LogFacade.AppError(901, $"CraftStartDesync.timerUid! objId={_objId} {_timerUid}!={timerUid}");
			}
		}
	}
}
