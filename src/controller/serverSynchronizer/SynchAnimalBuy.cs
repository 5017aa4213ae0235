/*
 * Checks that the server reports the same animal uid that Init stored, and logs both uids on a
 * mismatch.
 */
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchAnimalBuy : SynchHandler<int> {
		[Inject]
		public LogFacade LogFacade;

		private int _animalUid;
		
		public SynchAnimalBuy Init(int animalUid) {
			_animalUid = animalUid;
			return this;
		}

		protected override void SynchHandle(int animalUid) {
			if (_animalUid != animalUid) {
				LogFacade.AppError(401, $"BuyAnimalDesync {_animalUid}!={animalUid}");
			}
		}
	}
}
