/*
 * Card face used by the collecting card for item types other than 5 and 6. It shows the item's
 * name, its type text and an item point whose count uses the CURRENT_X format.
 */
using Brirerix.items;
using Mivotix.Di;
using Brirerix.gui.comp.box.collectCards;
using Brirerix.model.provider;
using Brirerix.gui.utils;
namespace Brirerix.gui.controls.box.collectCards
{
	public class UiCardFace2 : UiMediatorComposite<ItemPoint, CompCardFace2>
	{
		[Inject]
		public UIBuilder UIBuilder;
		[Inject]
		public IItemInfoProvider ItemInfoProvider;
		UiItemPoint _itemPoint;
		public UiCardFace2 ()
		{

		}

		protected override void init ()
		{
			base.init ();
			_itemPoint = UIBuilder.BuildItemPoint(View.ItemPoint,this);
			_itemPoint.CountFormat = ItemPointCountFormat.CURRENT_X;
		}

		public override void dataChanged ()
		{
			base.dataChanged ();
			var itemInfo = ItemInfoProvider.getInfo(Data,true);
			View.NameText.Data = itemInfo.NameLink;
			View.TypeText.Data = ItemInfoProvider.GetItemTypeText(Data.type);
			_itemPoint.Data = Data;
		}
	}
}
