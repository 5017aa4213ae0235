/*
 * Flag that shows the balancer's final award items in a static item list. It does not read its own
 * model; the base class still uses the model for clicks and positioning.
 */
using System.Collections.Generic;
using Brirerix.gui.comp.flags;
using Brirerix.gui.comp.item;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.objects;

namespace Brirerix.gui.controls.flags
{
	public class UiEsmeraldaAwardFlag : UIFlagBase<BrirerixObjectModel, CompCraftingFlag>
	{
		[Mivotix.Di.Inject]
		public BalancerProvider BalancerProvider;
		
		private UiListView<ItemPoint, CompItemPoint, CompListStatic> _list;
		
		protected override void init()
		{
			base.init();

			_list = UIBuilder.BuildItemList<CompListStatic>(View.ItemsList, this, gameObject.transform);
		}
		
		public override void dataChanged()
		{
			base.dataChanged();

			// The award collection is copied into a new list, so the item view does not hold the
			// provider's collection.
			List<ItemPoint> outInfos = new List<ItemPoint>(BalancerProvider.GetFinalAward());
			
			_list.Data = outInfos;
		}
	}
}
