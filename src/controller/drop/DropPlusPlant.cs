/*
 * Drop effect for plants. Every case runs the base step, builds the default mediator and starts a
 * delayed coroutine. XP, gold and premium wait 2.3 s at z level 0. Other items wait 1 s at level
 * 1, so harvested items appear 1.3 s before the currencies.
 */
using System;
using Brirerix;
using Brirerix.gui.controls;
using Brirerix.gui.controls.drop;
using Brirerix.items;
using UnityEngine;

namespace Brirerix.controller.drop
{
    public class DropPlusPlant : DropPlus
    {
        public DropPlusPlant()
        {
        }

        protected override void CreateItemDrop(ItemPoint item)
        {
            base.CreateItemDrop(item);
            UiDropPlus uiDropPlus = CreateDefaultDropPlusMediator(item);

            if (item.type == MT.CORE.Constants.ITEM_XP_TYPE && item.id == MT.CORE.Constants.XP_ID)
            {
                MoveUIDropZ(uiDropPlus, 0);
                AppContext.CoroutineContainer.StartCoroutine(createDelayedDrop(0.3f + 2f, uiDropPlus, UiDropItem.DROP_XP));

            }
            else if (item.type == MT.CORE.Constants.ITEM_XP_TYPE && item.id == MT.CORE.Constants.GOLD_ID)
            {
                MoveUIDropZ(uiDropPlus, 0);
                AppContext.CoroutineContainer.StartCoroutine(createDelayedDrop(0.3f + 2f, uiDropPlus, UiDropItem.DROP_GOLD));

            }
            else if (item.type == MT.CORE.Constants.ITEM_XP_TYPE && item.id == MT.CORE.Constants.PREMIUM_ID)
            {
                MoveUIDropZ(uiDropPlus, 0);
                AppContext.CoroutineContainer.StartCoroutine(createDelayedDrop(0.3f + 2f, uiDropPlus, UiDropItem.DROP_PREMIUM));

            }
            else
            {
                // Here a level-1 item drop is still delayed, while the crafting and storage-sell
                // variants initialize level-1 drops at once.
                MoveUIDropZ(uiDropPlus, 1);
                AppContext.CoroutineContainer.StartCoroutine(createDelayedDrop(1f, uiDropPlus, UiDropItem.DROP_ITEM));
            }
        }
    }
}
