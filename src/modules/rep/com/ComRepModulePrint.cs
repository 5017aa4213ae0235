/*
 * Walks every configured rep item, makes sure init_info holds a state entry for each, and reads
 * the owned card count against the next upgrade level's requirement. For each item, point is true
 * when there is no next level or when the owned cards reach that level's card count. The level's
 * card count is used directly when a next level exists; otherwise the card object is built with
 * Int32.MaxValue.
 */
using System;
using Glib.utils.commands;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.modules.rep.data;
using Brirerix.model.provider;
using Mivotix.Di;
namespace Brirerix.modules.rep.com
{
    public class ComRepModulePrint : Command
    {
        public RepStateInfo init_info;
        #region injects

        [Inject] public ResourceProxy resource;
        [Inject] public IRepInfoManager repInfoManager;
        [Inject] public IItemInfoProvider itemInfoProvider;

        #endregion
        #region command lifecirlce

        public override void execute() {
            base.execute();

            foreach (var item in repInfoManager.items.Values)
            {
                var repItemStateInfo = RepUtils.get_or_create_upgrade_state(init_info, item.itemId);
                var card = resource.RealStore.GetCount(new ItemPoint(ItemType.CARD, item.itemId, 0));
                var count = ItemUtils.struct_card(item.itemId, card);
                var upgrade = repInfoManager.get_upgrade(item.upgrade);
                var level = upgrade.get_level(repItemStateInfo.levelIndex + 1);
                var @struct = ItemUtils.struct_card(item.itemId, level != null ? level.cards : Int32.MaxValue);
                var point = level == null || count.count >= @struct.count;
            }
        }

        #endregion 
    }
}
