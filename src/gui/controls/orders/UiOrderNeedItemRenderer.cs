using Brirerix.gui.comp.orders;
using Brirerix.gui.utils;
using Brirerix.items;
using Mivotix.Di;

namespace Brirerix.gui.controls.orders
{
	/// <summary>
	/// One needed item of an order; without an item the empty state shows. With UseCount the
	/// count is shown against the storage, otherwise no count is shown.
	/// </summary>
	public class UiOrderNeedItemRenderer : UiMediatorComposite<ItemPoint, CompOrderNeedItemRenderer>
	{
		[Inject] public UIBuilder UIBuilder;

		public bool UseCount = true;

		private UiItemPoint _item;

		protected override void init()
		{
			base.init();
			_item = UIBuilder.BuildItemPoint(View.NormalState.Item, this);
			_item.CountFormat = UseCount ? ItemPointCountFormat.ON_STORAGE_AND_CURRENT : ItemPointCountFormat.NONE;
		}

		public override void dataChanged()
		{
			base.dataChanged();
			View.NormalState.gameObject.SetActive(Data != null);
			View.EmptyState.SetActive(Data == null);
			_item.Data = Data;
		}
	}
}
