/*
 * Rebuilds a reputation total from scratch: the count of element 22 is reset to zero, then each
 * upgrade item adds the rep of its current level.
 */
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.modules.rep.data;
using Brirerix.model.proxy;
using Brirerix.items;

namespace Brirerix.modules.rep.com {
	public class ComCalcReputation : Command {
		public RepStateInfo init_info;

		[Inject]
		public IRepInfoManager repInfoManager;
		[Inject]
		public ResourceProxy   resource;



		public override void execute() {
			base.execute();

			ItemPoint item = ItemUtils.element(22);

			this.resource.RealStore.SetItemCount(item, 0);
			foreach (var itemInfo in repInfoManager.items.Values) {
				var item_state = init_info.getUpgrade(itemInfo.itemId);
				// Items without a saved state, upgrade or level add nothing; levels worth 5 and 3
				// give a total of 8.
				if (item_state == null) continue;

				var upgrade = repInfoManager.get_upgrade(itemInfo.upgrade);
				if (upgrade == null) continue;

				var level = upgrade.get_level(item_state.levelIndex);
				if (level == null) continue;

				this.resource.RealStore.AppendItemCount(item, level.rep);
			}

		}
	}

}
