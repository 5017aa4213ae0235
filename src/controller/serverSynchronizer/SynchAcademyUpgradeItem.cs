/*
 * Logs an error with the item id when the server's academy upgrade answer is false; a true answer
 * passes silently.
 */
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchAcademyUpgradeItem : SynchHandler<bool> {
		[Inject] public LogFacade LogFacade;

		private int _itemId;

		public SynchAcademyUpgradeItem Init(int itemId) {
			_itemId = itemId;
			return this;
		}

		protected override void SynchHandle(bool isAccess) {
			if (!isAccess) {
				LogFacade.AppError(1001, $"AcademyUpgradeItemDesync itemId={_itemId}");
			}
		}
	}
}
