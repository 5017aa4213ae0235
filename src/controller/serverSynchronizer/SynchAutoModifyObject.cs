/*
 * Checks the server's uid and then id for an automatic object change against Init's values, and
 * logs the server's value of whichever differs first.
 */
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchAutoModifyObject : SynchHandler<int, int> {
		[Inject]
		public LogFacade LogFacade;

		private int _uid;
		private int _id;

		public SynchAutoModifyObject Init(int uid, int id) {
			_uid = uid;
			_id = id;
			return this;
		}

		protected override void SynchHandle(int uid, int id) {
			if (_uid != uid) {
				LogFacade.AppError(801, $"ModifyObjectDesync uid={uid}");
			} else if (_id != id) {
				LogFacade.AppError(801, $"ModifyObjectDesync id={id}");
			}
		}
	}
}
