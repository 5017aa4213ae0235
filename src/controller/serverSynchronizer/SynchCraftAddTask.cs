/*
 * Checks the server's recipe id and then its recipe uid against Init's values, logging the first
 * that differs with the stored object id. The object id itself is not sent back or compared.
 */
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchCraftAddTask : SynchHandler<int, int> {
		[Inject]
		public LogFacade LogFacade;
		
		private int _objId; 
		private int _recipeId;
		private int _recipeUid;

		public SynchCraftAddTask Init(int objId, int recipeId, int recipeUid) {
			_objId = objId;
			_recipeId = recipeId;
			_recipeUid = recipeUid;
			return this;
		}

		protected override void SynchHandle(int recipeId, int recipeUid) {
			if (_recipeId != recipeId) {
				LogFacade.AppError(902, $"CraftStartDesync.timerUid! objId={_objId} {_recipeId}!={recipeId}");
			} else if (_recipeUid != recipeUid) {
				LogFacade.AppError(902, $"CraftStartDesync.timerUid! objId={_objId} {_recipeUid}!={recipeUid}");
			}
		}
	}
}
