/*
 * Renders one slot of the orders list. Each dataChanged derives three flags from the slot (active,
 * has an order, covered) and turns on at most one state object: empty, waiting, respawn, or the
 * order shown as covered or not covered. It then fills only the views of the state that is
 * showing.
 */
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.orders;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.model.orders;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Mivotix.Di;
using UIWidgets;
using UnityEngine;

namespace Brirerix.gui.controls.orders
{
	/// <summary>
	/// One order slot in the orders list, showing the object of its state: waiting, respawning
	/// with a timer, an order that the storage covers or not (hero and awards), or empty.
	/// </summary>
	public class UiOrderRenderer : UiMediatorComposite<OrderStateModel, CompOrder>
	{
		[Inject] public UIBuilder UIBuilder;
		[Inject] public OrdersDataProvider OrdersDataProvider;
		[Inject] public ResourceProxy ResourceProxy;

		/// <summary>
		/// Two award lists, one per order state object, because each state view holds its own
		/// Rewards list.
		/// </summary>
		private UiTimer _timer;
		private UiUiListItemPoint<CompSimpleList> _awardsAvailable;
		private UiUiListItemPoint<CompSimpleList> _awardsNotAvailable;

		protected override void init()
		{
			base.init();
			_timer = UIBuilder.BuildTimer(View.RespState.GetComponent<CompOrderRespState>().Timer, this);
			_awardsAvailable = buildAwards(View.OrderAvailableState);
			_awardsNotAvailable = buildAwards(View.OrderNotAvailable);
		}

		/// <summary>
		/// Creates an unmapped list through the injector, binds it to the Rewards of the state's
		/// CompOrderExistState and registers it as a child of this mediator.
		/// </summary>
		private UiUiListItemPoint<CompSimpleList> buildAwards(GameObject state)
		{
			var list = injector.InstantiateUnmapped<UiUiListItemPoint<CompSimpleList>>();
			list.Initialize(state.GetComponent<CompOrderExistState>().Rewards);
			AddChild(list);
			return list;
		}

		public override void dataChanged()
		{
			base.dataChanged();
			bool active = Data != null && Data.IsActive;
			// Both checks are needed: an IN_ORDER slot whose HasOrder is false shows no state
			// object at all, not even the empty one.
			bool hasOrder = active && Data.HasOrder && (Data.State == OrderStates.IN_ORDER || Data.State == OrderStates.IN_AWARD);
			// An IN_AWARD slot counts as covered without a storage check. In IN_ORDER, covered
			// depends on whether RealStore holds all of Order.Needs.
			bool covered = hasOrder && (Data.State == OrderStates.IN_AWARD || ResourceProxy.RealStore.check(Data.Order.Needs));

			View.Empty.SetActive(!active);
			View.WaitState.SetActive(active && Data.State == OrderStates.WAIT_ORDER);
			View.RespState.SetActive(active && Data.State == OrderStates.IN_RESPAWN_DECLINE);
			View.OrderAvailableState.SetActive(hasOrder && covered);
			View.OrderNotAvailable.SetActive(hasOrder && !covered);

			if (Data != null)
			{
				// The link by which scripts find the slot's button.
				View.RendererButton.SetObjectKey(UILinks.ORDER + Data.Id);
			}
			if (active && Data.State == OrderStates.IN_RESPAWN_DECLINE)
			{
				// The timer counts from the state's timestamp over Data.Time; the cast narrows
				// TimestampState to int.
				_timer.SetLifetime((int)Data.TimestampState, Data.Time);
			}
			if (hasOrder)
			{
				// Only the visible state gets the hero icon and awards; the list of the hidden
				// state keeps whatever it was last given.
				GameObject state = covered ? View.OrderAvailableState : View.OrderNotAvailable;
				state.GetComponent<CompOrderExistState>().Icon.Validate(OrdersDataProvider.GetHeroInfoBySlotId(Data.Id).Icon);
				(covered ? _awardsAvailable : _awardsNotAvailable).Data = OrdersDataProvider.GetSlotAwards(Data.Id).ToObservableList();
			}
		}
	}
}
