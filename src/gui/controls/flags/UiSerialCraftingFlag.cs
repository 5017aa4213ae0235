/*
 * Serial-crafting flag that lists the output item of each stored product's recipe, looked up by
 * RecipeId through the recipes proxy.
 */
using System.Collections.Generic;
using Brirerix.gui.comp.flags;
using Brirerix.gui.comp.item;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;

namespace Brirerix.gui.controls.flags
{
	public class UiSerialCraftingFlag : UIFlagBase<SerialCraftObjectModel, CompCraftingFlag>
	{
		[Mivotix.Di.Inject]
		public RecipesProxy RecipesProxy;

		private UiListView<ItemPoint, CompItemPoint, CompListStatic> _list;
		
		protected override void init()
		{
			base.init();

			_list = UIBuilder.BuildItemList<CompListStatic>(View.ItemsList, this, gameObject.transform);
		}
		
		public override void dataChanged()
		{
			base.dataChanged();

			List<ItemPoint> outInfos = new List<ItemPoint>();
			foreach (SerialCraftObjectModel.Product product in Data.Store)
			{
				// Entries with RecipeId -1 are skipped, and so are unknown recipes and recipes
				// without an output item. The list can therefore be shorter than Data.Store.
				if (product.RecipeId == -1) continue;
				
				RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(product.RecipeId);
				ItemPoint outItem = recipeInfo == null ? null : recipeInfo.OutputItem;
				if(outItem != null)
					outInfos.Add(outItem);
			}

			_list.Data = outInfos;
		}
	}
}
