/*
 * Drop effect for money. Gold is the only case that skips the delay: it sits at z level 1 and is
 * initialized at once on the UI layer. XP starts after 1 s at level 0, and premium and ordinary
 * items start after 2.3 s at level 0. The base step and default mediator come first in every case.
 */
using System;
using Brirerix;
using Brirerix.gui.controls;
using Brirerix.gui.controls.drop;
using Brirerix.items;
using UnityEngine;

namespace Brirerix.controller.drop
{
    public class DropPlusMoney : DropPlus
    {
        public DropPlusMoney()
        {
        }

        protected override void CreateItemDrop(ItemPoint item)
        {
            base.CreateItemDrop(item);

            UiDropPlus uiDropPlus = CreateDefaultDropPlusMediator(item);

            if (item.type == MT.CORE.Constants.ITEM_XP_TYPE && item.id == MT.CORE.Constants.XP_ID)
            {
                MoveUIDropZ(uiDropPlus, 0);
                AppContext.CoroutineContainer.StartCoroutine(createDelayedDrop(1f, uiDropPlus, UiDropItem.DROP_XP));
            }
            else if (item.type == MT.CORE.Constants.ITEM_XP_TYPE && item.id == MT.CORE.Constants.GOLD_ID)
            {
                MoveUIDropZ(uiDropPlus, 1);
                UICmds.InitUI(uiDropPlus, UiConst.UI_LAYER, UiDropItem.DROP_GOLD, _layer);

            }
            else if (item.type == MT.CORE.Constants.ITEM_XP_TYPE && item.id == MT.CORE.Constants.PREMIUM_ID)
            {
                MoveUIDropZ(uiDropPlus, 0);
                AppContext.CoroutineContainer.StartCoroutine(createDelayedDrop(0.3f + 2f, uiDropPlus, UiDropItem.DROP_PREMIUM));
            }
            else
            {
                // Ordinary items use the long 2.3 s delay here, while the crafting variant shows
                // them immediately.
                MoveUIDropZ(uiDropPlus, 0);
                AppContext.CoroutineContainer.StartCoroutine(createDelayedDrop(0.3f + 2f, uiDropPlus, UiDropItem.DROP_ITEM));
            }

        }
    }
}
