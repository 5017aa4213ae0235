/*
 * Crafting flag that lists one item per slot in the Complete state: the first output item of that
 * slot's recipe, looked up by RecipeUid. Slots whose recipe gives no output are skipped.
 */
using System.Collections.Generic;
using Brirerix.gui.comp.flags;
using Brirerix.gui.comp.item;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.items;
using Brirerix.model.proxy.craft;
using Brirerix.model.provider;

namespace Brirerix.gui.controls.flags
{
	public class UiCraftingFlag : UIFlagBase<CraftObjectModel, CompCraftingFlag>
	{
		[Mivotix.Di.Inject]
		public RecipesProvider RecipesProvider;

		private UiListView<ItemPoint, CompItemPoint, CompListStatic> _list;
		
		protected override void init()
		{
			base.init();

			_list = UIBuilder.BuildItemList<CompListStatic>(View.ItemsList, this, gameObject.transform);
		}
		
		public override void dataChanged()
		{
			base.dataChanged();

			// A fresh list is built on each change. For example, three slots with two complete
			// give at most two items.
			List<ItemPoint> outInfos = new List<ItemPoint>();
			foreach (CraftSlotModel slot in Data.Slots)
			{
				if (slot.State != CraftSlotStates.Complete) continue;
				
				List<ItemPoint> items = RecipesProvider.GetOutputByUid(slot.RecipeUid);
				
				if(items != null && items.Count>0)
					outInfos.Add(items[0]);
			}

			_list.Data = outInfos;
		}
	}
}
