using Brirerix.gui.utils;
using Brirerix.model.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.recipes;
using Mivotix.Di;

namespace Brirerix.gui.controls.parallel
{
    /// <summary>
    /// View data of one slot of a parallel-craft object: the slot at Index, which has a model only
    /// once it is open.
    /// </summary>
    public class ParalCraftSlotViewDataProvider
    {
        [Inject] public RecipesProxy RecipesProxy;
        [Inject] public IItemInfoProvider ItemInfoProvider;

        public ParalCraftObjectModel CraftModel;
        public int Index;
        public bool UseTransition;

        public ParalCraftSlotModel SlotModel
        {
            get
            {
                ParalCraftSlotModel slot = null;
                CraftModel?.OpenSlots?.TryGetValue(Index, out slot);
                return slot;
            }
        }

        /// <summary>
        /// The icon of the item the slot's recipe makes; an empty link when the slot has no recipe.
        /// </summary>
        public AssetLink GetImageAssetLink()
        {
            ParalCraftSlotModel slot = SlotModel;
            if (slot == null || slot.RecipeId == -1)
            {
                return default;
            }
            RecipeInfo recipe = RecipesProxy.GetRecipeInfo(slot.RecipeId);
            ItemInfo item = recipe != null ? ItemInfoProvider.getInfo(recipe.OutputItem) : null;
            return item != null ? item.GetIcon() : default;
        }
    }
}
