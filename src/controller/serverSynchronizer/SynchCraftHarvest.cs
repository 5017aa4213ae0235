/*
 * Compares the server's craft harvest awards with the expected list through ItemUtils.isEquals,
 * and logs the object id on a mismatch.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchCraftHarvest : SynchHandler<List<ItemPoint>> {
		[Inject]
		public LogFacade LogFacade;
		
		private List<ItemPoint> _awards;
		private int _objId;

		public SynchCraftHarvest Init(int objId, List<ItemPoint> awards) {
			_objId = objId;
			_awards = awards;
			return this;
		}

		protected override void SynchHandle(List<ItemPoint> awards) {
			if (!ItemUtils.isEquals(_awards, awards, true)) {
				LogFacade.AppError(903, $"CraftHarvestDesync objId={_objId}");
			}
		}
	}
}
