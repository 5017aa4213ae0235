/*
 * Checks the server's animal, recipe and timer uids against the values stored by Init.
 */
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchAnimalFeed : SynchHandler<int, int, int> {
		[Inject]
		public LogFacade LogFacade;
		
		private int _animalUid; 
		private int _recipeUid;
		private int _timerUid;
		
		public SynchAnimalFeed Init(int animalUid, int recipeUid, int timerUid) {
			_animalUid = animalUid;
			_recipeUid = recipeUid;
			_timerUid = timerUid;
			return this;
		}
		
		/// <summary>
		/// The uids are compared in order and only the first mismatch is logged, so a wrong timer
		/// uid is reported only when the animal and recipe uids both match.
		/// </summary>
		protected override void SynchHandle(int animalUid, int recipeUid, int timerUid) {
			if (_animalUid != animalUid) {
				LogFacade.AppError(403, $"AnimalFeedDesync.animalUid! {_animalUid}!={animalUid}");
			} else if (_recipeUid != recipeUid) {
				LogFacade.AppError(403, $"AnimalFeedDesync.recipeUid! {_recipeUid}!={recipeUid}");
			} else if (_timerUid != timerUid) {
				LogFacade.AppError(403, $"AnimalFeedDesync.timerUid! {_timerUid}!={timerUid}");
			}
		}
	}
}
