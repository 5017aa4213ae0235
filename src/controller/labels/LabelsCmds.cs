/*
 * Resolves a LabelHelpBalancer from the injector, initializes it with the balancer gid and slot
 * index, and runs it at once.
 */
using Brirerix.locations;
using Mivotix.Di;

namespace Brirerix.controller.labels {
	public class LabelsCmds : ILabelsCmds {
		[Inject]
		// ReSharper disable once InconsistentNaming
		private IInjector Injector;
		
		public void HelpBalancer( int balancerGid, int slotIndex ) {
			Injector.GetInstance<LabelHelpBalancer>().Init( balancerGid, slotIndex ).execute();
		}
	}
}
