/*
 * Cost view of a locked waiting slot. It shows the price of the next slot to open. Buy clicks go
 * to the data's observer along with the buy button's RectTransform, and cancel clicks go to the
 * parent's BuyObserver. Click handlers are attached in enable and detached in disable.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using PointerEventData = UnityEngine.EventSystems.PointerEventData;

	using utils = Brirerix.gui.utils;
	using comp = Brirerix.gui.comp.serialCrafting;

	public class UISerialCraftWaitBuyCostState : UiMediatorComposite<UISerialCraftWaitData, comp.CompSerialCraftWaitBuyCostState>
	{
		[Mivotix.Di.Inject]
		public utils.UIBuilder UIBuilder;

		public UISerialCraftWaitBuy.BuyObserver Observer;

		private UiItemPoint _cost;

		public UISerialCraftWaitBuyCostState () {}

		protected override void init ()
		{
			base.init();
			_cost = UIBuilder.BuildItemPoint(View.Cost, this);
		}

		protected override void disable ()
		{
			View.BuyBtn.Click.remove(OnBuyClicked);
			View.CancelBtn.Click.remove(OnCancelClicked);
			base.disable ();
		}

		protected override void enable ()
		{
			base.enable();
			View.CancelBtn.Click.add(OnCancelClicked);
			View.BuyBtn.Click.add(OnBuyClicked);
		}

		private void OnBuyClicked (PointerEventData obj)
		{
			if(Data != null && Data.Observer != null)
			{
				Data.Observer.OnBuySlotClicked.dispatch(View.BuyBtn.transform as UnityEngine.RectTransform);
			}
		}

		void OnCancelClicked (PointerEventData obj)
		{
			// Cancel needs both data and an assigned observer; otherwise the click does nothing.
			if(Data != null && Observer != null)
				Observer.Cancel.dispatch();
		}

		public override void dataChanged ()
		{
			base.dataChanged();
			_cost.Data = (Data != null) ? Data.ObjectModel.GetSlotToOpen() : null;
		}
	}

}
