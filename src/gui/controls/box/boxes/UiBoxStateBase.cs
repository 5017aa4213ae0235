/*
 * Shared view for a box slot state that sets the icon image from the box info of the slot's box
 * id. It does nothing when there is no data, when the box id is -1, or when the view has no icon.
 */
using Brirerix.gui.comp.box.boxes;
using Brirerix.model.items;
using Brirerix.model.box;
using Brirerix.model.provider;
using Mivotix.Di;
namespace Brirerix.gui.controls.box.boxes
{
	public class UiBoxStateBase:UiMediatorComposite <BoxSlotModel, CompBoxState>
	{
		[Inject]
		public IItemInfoProvider ItemInfoProvider;
		public UiBoxStateBase ()
		{
		}

		public override void dataChanged ()
		{
			base.dataChanged ();
			if (Data == null || Data.BoxId == -1 || View.Icon==null)
				return;
			BoxItemInfo info = ItemInfoProvider.getBoxInfo(Data.BoxId);
			ItemInfoUtils.UpdateImage (View.Icon,info);
		}
	}
}
