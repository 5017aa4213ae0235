/*
 * Command that holds the injected RepModule; execute only runs the base Command step.
 */
using Glib.utils.commands;
using Mivotix.Di;

namespace Brirerix.modules.rep.com {
	public class ComRep_OpenMainWindow : Command {

		[Inject]
		public RepModule repModule;

		public override void execute() {
			base.execute();
		}
	}

}
