/*
 * Drop effect for selling from storage. Every drop sits at z level 1 and is initialized
 * immediately on the UI layer. It is a gold drop when the item is gold under the XP type, and an
 * item drop otherwise.
 */
using Brirerix;
using Brirerix.gui.controls;
using Brirerix.gui.controls.drop;
using Brirerix.items;

namespace Brirerix.controller.drop
{
    public class DropPlusStorageSell : DropPlus
    {
        public DropPlusStorageSell()
        {
        }

        protected override void CreateItemDrop(ItemPoint item)
        {
            base.CreateItemDrop(item);
            UiDropPlus uiDropPlus = CreateDefaultDropPlusMediator(item);

            MoveUIDropZ(uiDropPlus, 1);
            if (item.type == MT.CORE.Constants.ITEM_XP_TYPE && item.id == MT.CORE.Constants.GOLD_ID)
            {
                UICmds.InitUI(uiDropPlus, UiConst.UI_LAYER, UiDropItem.DROP_GOLD, _layer);
            }
            else
            {
                UICmds.InitUI(uiDropPlus, UiConst.UI_LAYER, UiDropItem.DROP_ITEM, _layer);
            }
        }
    }
}
