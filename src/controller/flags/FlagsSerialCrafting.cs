/*
 * Flags serial craft objects that hold products, using a larger flag when the store has more than
 * three entries. The product added and product taken signals carry an object uid, which is
 * resolved against the registered objects; uids of unregistered objects are ignored.
 */
using System;
using Brirerix.gui.core;
using Brirerix.controller.serialCrafting;
using Brirerix.objects;
using Brirerix.model.proxy.craft;
using Brirerix.objects.brirerixObject.view;
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    public class FlagsSerialCrafting : FlagsController
    {
        [Inject]
        public SerialCraftSignals CraftSignals;
        
        protected override void init()
        {
            CraftSignals.AddProduct.add(OnProductAdded);
            CraftSignals.GetProduct.add(OnProductGetted);
        }

        private void OnProductGetted(int objectUid, int productId)
        {
            var om = GetObjectByUid(objectUid);
            if (om != null)
            {
                updateFlag(om);
            }
        }

        private void OnProductAdded(int objectUid, int recipeId, int productId)
        {
            var om = GetObjectByUid(objectUid);
            if (om != null)
            {
                updateFlag(om);
            }
        }

        protected override void updateFlag(BrirerixObjectModel model)
        {
            var craft = model as SerialCraftObjectModel;

            // Models that are not serial craft objects, and crafts without products, remove any
            // flag.
            if (craft != null && craft.HasProduct())
            {
                // For example, a Store count of 2 uses Default and 4 uses CraftingBig. The count
                // is of Store entries, not of finished slots.
                if (craft.Store.Count <= 3)
                {
                    addFlag(model);
                }
                else
                {
                    addFlag(model, UIFlagData.FlagKeys.CraftingBig);
                }
            }
            else
            {
                removeFlag(model);
            }
        }

        /// <summary>
        /// CraftingBig selects the big flag layout; any other key selects the normal one.
        /// </summary>
        protected override UIRootData initRootData(UIFlagData.FlagKeys key)
        {
            return UIDataUtils.SerialCraftingFlagData(key == UIFlagData.FlagKeys.CraftingBig);
        }
    }
}
