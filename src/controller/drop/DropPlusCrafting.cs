/*
 * Drop effect for crafting. After the base step it builds the default drop mediator and picks the
 * timing by item. XP, gold and premium rewards sit at z level 0 and start after a coroutine delay:
 * 1.3 s for XP and 2.3 s for gold and premium. Every other item sits at level 1 and is initialized
 * at once on the UI layer.
 */
using System;
using Brirerix;
using Brirerix.gui.controls;
using Brirerix.gui.controls.drop;
using Brirerix.items;

namespace Brirerix.controller.drop
{
    public class DropPlusCrafting : DropPlus
    {
        public DropPlusCrafting()
        {
        }

        protected override void CreateItemDrop(ItemPoint item)
        {
            base.CreateItemDrop(item);
            UiDropPlus uiDropPlus = CreateDefaultDropPlusMediator(item);

            // All three currency rewards share the XP type constant, and the id tells them apart.
            if (item.type == MT.CORE.Constants.ITEM_XP_TYPE && item.id == MT.CORE.Constants.XP_ID)
            {
                MoveUIDropZ(uiDropPlus, 0);
                AppContext.CoroutineContainer.StartCoroutine(createDelayedDrop(1.3f, uiDropPlus, UiDropItem.DROP_XP));
            }
            else if (item.type == MT.CORE.Constants.ITEM_XP_TYPE && item.id == MT.CORE.Constants.GOLD_ID)
            {
                MoveUIDropZ(uiDropPlus, 0);
                // 0.3 + 2 gives 2.3 s, so gold follows XP by exactly one second.
                AppContext.CoroutineContainer.StartCoroutine(createDelayedDrop(0.3f + 2f, uiDropPlus, UiDropItem.DROP_GOLD));
            }
            else if (item.type == MT.CORE.Constants.ITEM_XP_TYPE && item.id == MT.CORE.Constants.PREMIUM_ID)
            {
                MoveUIDropZ(uiDropPlus, 0);
                AppContext.CoroutineContainer.StartCoroutine(createDelayedDrop(0.3f + 2f, uiDropPlus, UiDropItem.DROP_PREMIUM));
            }
            else
            {
                MoveUIDropZ(uiDropPlus, 1);
                UICmds.InitUI(uiDropPlus, UiConst.UI_LAYER, UiDropItem.DROP_ITEM, _layer);
            }

        }
    }
}
