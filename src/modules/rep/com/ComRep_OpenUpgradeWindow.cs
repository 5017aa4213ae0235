/*
 * Command that checks, through RepUtils, whether the given item has another upgrade level in the
 * module's initial state.
 */
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.modules.rep.data;
using Brirerix.items;

namespace Brirerix.modules.rep.com {
	public class ComRep_OpenUpgradeWindow : Command {

		[Inject]
		public RepModule        repModule;
		[Inject]
		public IRepInfoManager repInfoManager;

		/// <summary>
		/// Must be set before execute, since its id drives the level check.
		/// </summary>
		public ItemPoint item;


		public override void execute() {
			base.execute();
			
			if (RepUtils.has_next_item_level(repInfoManager, repModule.init_info, item.id)) {
			}
		}
	}

}
