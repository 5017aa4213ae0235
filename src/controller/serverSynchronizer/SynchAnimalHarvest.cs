/*
 * Compares the server's harvest awards with the expected list through ItemUtils.isEquals, passing
 * true as its third argument, and logs the animal id when they differ.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.logSystem;
using Mivotix.Di;

namespace Brirerix.controller.serverSynchronizer {
	internal class SynchAnimalHarvest : SynchHandler<List<ItemPoint>> {
		[Inject]
		public LogFacade LogFacade;
		
		private List<ItemPoint> _awards;
		private int _animalId;

		public SynchAnimalHarvest Init(int animalId, List<ItemPoint> awards) {
			_animalId = animalId;
			_awards = awards;
			return this;
		}

		protected override void SynchHandle(List<ItemPoint> awards) {
			if (!ItemUtils.isEquals(_awards, awards, true)) {
				LogFacade.AppError(402, $"AnimalHarvestDesync animalId={_animalId}");
			}
		}
	}
}
