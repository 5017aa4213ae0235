/*
 * Combines craft groups from the item info provider with recipes from RecipesProxy. It lists a
 * group's recipes, filters the group's craft items down to the available ones, and finds the first
 * locked recipe. Each method comes in two forms: one takes a group id and throws Exception if no
 * group is found, the other takes the group itself and throws ArgumentException on null.
 */
using System;
using System.Collections.Generic;
using Brirerix.model.proxy.recipes;
using Brirerix.items;
using Brirerix.model.provider;
using Glib.utils;

namespace Brirerix.confs.craft
{
    public class CraftInfoProxy : ICraftInfoProxy
    {

		/// <summary>
		/// Both fields are injected and must be set before any method runs.
		/// </summary>
		[Mivotix.Di.Inject] public IItemInfoProvider ItemInfoProvider;
		[Mivotix.Di.Inject] public model.proxy.RecipesProxy RecipesProxy;

        public List<RecipeInfo> GetCraftGroupRecipes(int craftGroupId)
        {
			CraftGroupInfo craftGroupInfo = ItemInfoProvider.getCraftInfo(craftGroupId);
			if (craftGroupInfo == null)
			{
				throw new Exception(string.Format("craft group not found. id:{0}", craftGroupId));
			}
			return GetCraftGroupRecipes(craftGroupInfo);
        }

        public List<RecipeInfo> GetCraftGroupRecipes(CraftGroupInfo craftGroupInfo)
        {
			if (craftGroupInfo == null)
			{
				throw new ArgumentException("craftGroupInfo == null");
			}
			// Craft items that are null, and recipe ids that RecipesProxy does not resolve, are
			// skipped, so the result can be shorter than Items.
			var result = new List<RecipeInfo>(craftGroupInfo.Items.Count);
			for(int i = 0, n = craftGroupInfo.Items.Count; i < n; ++i)
			{
				var craftItemInfo = craftGroupInfo.Items[i];
				if (craftItemInfo == null)
				{
					continue;
				}
				var recipeInfo = RecipesProxy.GetRecipeInfo(craftItemInfo.RecipeId);
				if (recipeInfo != null)
				{
					result.Add(recipeInfo);
				}
			}
			return result;
        }

        /// <summary>
        /// An item is available only when it passes two checks in order: its own Condition, which
        /// is skipped if null, and then access to the recipe's output item. A failed condition
        /// returns early, before any recipe or item lookup. Access is granted when no
        /// ItemAccessInfo exists or its BASE group accepts.
        /// </summary>
        public bool IsCraftItemAvailable(CraftItemInfo craftItemInfo)
        {
			if (craftItemInfo == null)
			{
				throw new ArgumentException("craftItemInfo == null");
			}
			// A null Condition does not block the item; only a condition that is present and not
			// true does.
			if (craftItemInfo.Condition != null && !craftItemInfo.Condition.isTrue) 
            {
                return false;                
            }
			RecipeInfo ri = this.RecipesProxy.GetRecipeInfo(craftItemInfo.RecipeId);
			ItemPoint buildItem = ri.OutputItem;
			Brirerix.model.items.ItemInfo buildItemInfo = this.ItemInfoProvider.getInfo(buildItem, true);
            ItemAccessInfo itemAccessInfo = ItemInfoProvider.GetItemAccess(buildItemInfo.UniqId);
			return itemAccessInfo == null || itemAccessInfo.isAccept();
        }

        public List<CraftItemInfo> GetCraftAvailableRecipes(int craftGroupId)
        {
			CraftGroupInfo craftGroupInfo = ItemInfoProvider.getCraftInfo(craftGroupId);
			if (craftGroupInfo == null)
			{
				throw new Exception(string.Format("craft group not found. id:{0}", craftGroupId));
			}
			return GetCraftAvailableRecipes(craftGroupInfo);
        }

        public List<CraftItemInfo> GetCraftAvailableRecipes(CraftGroupInfo craftGroupInfo)
        {
			if (craftGroupInfo == null)
			{
				throw new ArgumentException("craftGroupInfo == null");
			}

            // Keeps the group's order. A null entry reaches IsCraftItemAvailable and throws,
            // unlike in GetCraftGroupRecipes.
            var result = new List<CraftItemInfo>();
            for (int i = 0; i < craftGroupInfo.Items.Count; ++i)
            {
                if (IsCraftItemAvailable(craftGroupInfo.Items[i]))
                {
                    result.Add(craftGroupInfo.Items[i]);
                }
            }
            return result;            
        }

        public CraftItemInfo GetCraftNextRecipe(int craftGroupId)
        {
			CraftGroupInfo craftGroupInfo = ItemInfoProvider.getCraftInfo(craftGroupId);
			if (craftGroupInfo == null)
			{
				throw new Exception(string.Format("craft group not found. id:{0}", craftGroupId));
			}
			return GetCraftNextRecipe(craftGroupInfo);
        }

        /// <summary>
        /// Returns the first item, in group order, that is not yet available and does not have
        /// special conditions, or null if there is none.
        /// </summary>
        public CraftItemInfo GetCraftNextRecipe(CraftGroupInfo craftGroupInfo)
        {
			if (craftGroupInfo == null)
			{
				throw new ArgumentException("craftGroupInfo == null");
			}

			for(int i = 0; i < craftGroupInfo.Items.Count; ++i)
			{
				if (!IsCraftItemAvailable(craftGroupInfo.Items[i]) && !craftGroupInfo.Items[i].IsSpecialConditions())
				{
					return craftGroupInfo.Items[i];
				}
			}
			return null;
        }
    }
}
