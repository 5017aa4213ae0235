/*
 * Compares only the count of the expected cost with the server's cost value; the server's list of
 * missing items is ignored.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchBuyItems : SynchHandler<List<ItemPoint>, int> {
		[Inject]
		public LogFacade LogFacade;

		private ItemPoint _cost = null;
		
		public SynchBuyItems Init(ItemPoint cost) {
			_cost = cost;
			return this;
		}

		protected override void SynchHandle(List<ItemPoint> missing, int cost) {
			if (_cost.count != cost) {
				LogFacade.AppError(102, "SynchBuyItems");
			}
		}
	}
}
