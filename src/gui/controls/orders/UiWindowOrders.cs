/*
 * Runs the orders window. On each enable it subscribes to selection, slot state changes, the
 * global tick and three buttons, and disable removes the same handlers. updateSlots rebuilds the
 * list of active slots and picks a selection. onSelect then shows the info panel of that slot's
 * state and fills its timer, skip price, needs, awards or collect list. The button handlers act on
 * _selected through OrderCommands.
 */
using System.Collections.Generic;
using System.Linq;
using Brirerix.controller.orders;
using Brirerix.gui.comp;
using Brirerix.gui.comp.item;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.orders;
using Brirerix.gui.controls.lists;
using Brirerix.items;
using Brirerix.model.orders;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.utils;
using Mivotix.Di;
using UIWidgets;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.orders
{
	/// <summary>
	/// Orders window: the active order slots in a list and, for the selected one, the part of its
	/// state: waiting, respawn with a timer and a skip price, the order with its needs and awards
	/// and a complete button, or the award to collect. The recycle button declines the order.
	/// </summary>
	public class UiWindowOrders : UiRootMediator<int, CompWindowOrder>
	{
		[Inject] public OrdersProxy OrdersProxy;
		[Inject] public OrdersDataProvider OrdersDataProvider;
		[Inject] public OrderSignals OrderSignals;
		[Inject] public OrderCommands OrderCommands;
		[Inject] public ResourceProxy ResourceProxy;
		[Inject] public ISkipProvider SkipProvider;
		[Inject] public IServerTime ServerTime;
		[Inject] public IGlobalTimer GlobalTimer;

		/// <summary>
		/// _slots mirrors the list's data, so Select and updateSlots can turn a model into its
		/// index. _selected is kept across refreshes so the same slot stays chosen.
		/// </summary>
		private UiListView<OrderStateModel, CompOrder, CompListStatic> _orders;
		private List<OrderStateModel> _slots = new List<OrderStateModel>();
		private OrderStateModel _selected;

		private CompOrderInfoRespawn _respawn;
		private CompOrderInfoAvailable _available;
		private UiTimer _timer;
		private UiItemPoint _skip;
		private UiUiList<ItemPoint, CompSimpleList> _needs;
		private UiUiListItemPoint<CompSimpleList> _awards;
		private UiUiListItemPoint<CompDesignList> _collect;

		protected override void init()
		{
			base.init();
			// A static list with one UiOrderRenderer for each slot model.
			_orders = UIBuilder.BuildStaticList<OrderStateModel, CompOrder, UiOrderRenderer>(View.OrdersList, this);

			_respawn = View.OrderInfo.StateRespawn.GetComponent<CompOrderInfoRespawn>();
			_timer = UIBuilder.BuildTimer(_respawn.Timer, this);
			_skip = UIBuilder.BuildItemPoint(_respawn.BtnSkip, this);

			_available = View.OrderInfo.StateAvailable.GetComponent<CompOrderInfoAvailable>();
			// The fixed link by which scripts find the complete button.
			_available.BtnComplete.SetObjectKey(UILinks.ORDER_COMPLETE_BTN);
			_needs = injector.InstantiateUnmapped<UiUiList<ItemPoint, CompSimpleList>>();
			// Need items use their own renderer, which shows each count against the storage.
			_needs.RendererBuilder = new UiBuilderOrderNeedItem();
			_needs.Initialize(_available.ItemsList);
			AddChild(_needs);
			_awards = injector.InstantiateUnmapped<UiUiListItemPoint<CompSimpleList>>();
			_awards.Initialize(_available.RewardList);
			AddChild(_awards);

			_collect = injector.InstantiateUnmapped<UiUiListItemPoint<CompDesignList>>();
			_collect.Initialize(View.OrderInfo.CollectAward.GetComponent<CompOrderInfoCollectAward>().ItemsList);
			AddChild(_collect);
		}

		protected override void enable()
		{
			base.enable();
			_orders.View.Selection.OnSelectSignal.add(onSelect);
			OrderSignals.SLOT_STATE_CHANGE.add(onSlotChanged);
			// The skip price is refreshed on every global tick, not only on selection.
			GlobalTimer.onTick.add(updateSkipCost);
			View.BtnRecycle.Click.add(onRecycleClick);
			_available.BtnComplete.Click.add(onCompleteClick);
			_skip.View.Btn.Click.add(onSkipClick);
			// Called last, after the handlers are in place, so the list and info panel are rebuilt
			// each time the window is enabled.
			updateSlots();
		}

		protected override void disable()
		{
			_orders.View.Selection.OnSelectSignal.remove(onSelect);
			OrderSignals.SLOT_STATE_CHANGE.remove(onSlotChanged);
			GlobalTimer.onTick.remove(updateSkipCost);
			View.BtnRecycle.Click.remove(onRecycleClick);
			_available.BtnComplete.Click.remove(onCompleteClick);
			_skip.View.Btn.Click.remove(onSkipClick);
			base.disable();
		}

		/// <summary>
		/// Selects the slot in the list; a slot that is not shown is ignored.
		/// </summary>
		public void Select(OrderStateModel slot)
		{
			// A slot that is not in the current _slots (inactive or missing) gives -1 and is
			// ignored.
			int index = _slots.IndexOf(slot);
			if (index >= 0)
			{
				_orders.View.Selection.Select(index);
			}
		}

		private void onSlotChanged(int slotId)
		{
			updateSlots();
		}

		/// <summary>
		/// Keeps the selected slot selected; without one, the first slot is selected.
		/// </summary>
		private void updateSlots()
		{
			// Only non-null active slots are kept, sorted by Id, so list positions follow slot
			// ids.
			_slots = OrdersProxy.Slots.Values.Where(slot => slot != null && slot.IsActive).OrderBy(slot => slot.Id).ToList();
			_orders.Data = _slots;
			// Example: the selected slot at index 1 becomes inactive, so IndexOf gives -1 and the
			// first slot is chosen. When nothing is selected and no slots remain, index stays -1.
			int index = _selected != null ? _slots.IndexOf(_selected) : -1;
			if (index < 0 && _slots.Count > 0)
			{
				index = 0;
			}
			// The old selection is cleared first, so the chosen index is selected again against
			// the new data.
			_orders.View.Selection.Deselect();
			if (index >= 0)
			{
				_orders.View.Selection.Select(index);
			}
			else
			{
				// With no slots, this is called directly so the info panel is reset.
				onSelect(-1);
			}
		}

		private void onSelect(int index)
		{
			_selected = _orders.GetData(index);
			// -1 matches no order state, so all four info panels and the recycle button are turned
			// off when no slot is selected.
			int state = _selected != null ? _selected.State : -1;
			View.OrderInfo.StateWait.SetActive(state == OrderStates.WAIT_ORDER);
			View.OrderInfo.StateRespawn.SetActive(state == OrderStates.IN_RESPAWN_DECLINE);
			View.OrderInfo.StateAvailable.SetActive(state == OrderStates.IN_ORDER);
			View.OrderInfo.CollectAward.SetActive(state == OrderStates.IN_AWARD);
			// Declining is offered only while an order is in progress.
			View.BtnRecycleVisible(state == OrderStates.IN_ORDER);

			if (state == OrderStates.IN_RESPAWN_DECLINE)
			{
				_timer.SetLifetime((int)_selected.TimestampState, _selected.Time);
				// The price is set at once, so it does not wait for the next tick.
				updateSkipCost();
			}
			// An IN_ORDER slot without an order leaves the needs and awards lists as they were.
			if (state == OrderStates.IN_ORDER && _selected.HasOrder)
			{
				_needs.Data = _selected.Order.Needs.ToObservableList();
				_awards.Data = OrdersDataProvider.GetSlotAwards(_selected.Id).ToObservableList();
				// Complete is enabled only when RealStore holds every need; this is computed only
				// at selection time.
				_available.BtnComplete.interactable = ResourceProxy.RealStore.check(_selected.Order.Needs);
			}
			if (state == OrderStates.IN_AWARD)
			{
				_collect.Data = OrdersDataProvider.GetSlotAwards(_selected.Id).ToObservableList();
			}
		}

		/// <summary>
		/// The skip price falls with the time left, so it is recomputed every tick.
		/// </summary>
		private void updateSkipCost()
		{
			if (_selected != null && _selected.State == OrderStates.IN_RESPAWN_DECLINE)
			{
				// The price comes from the seconds left at the current server time (cast to int)
				// and the slot's SkipId.
				_skip.Data = SkipProvider.GetSkipCost((int)_selected.GetLeftTime(ServerTime.CurrentTime), _selected.SkipId);
			}
		}

		private void onSkipClick(PointerEventData eventData)
		{
			if (_selected != null)
			{
				// Passes the skip point's RectTransform along with the slot id.
				OrderCommands.SkipTime(_selected.Id, _skip.View.transform as RectTransform);
			}
		}

		private void onCompleteClick(PointerEventData eventData)
		{
			if (_selected != null)
			{
				OrderCommands.Perform(_selected.Id);
				// The window closes right after the order is performed.
				Close();
			}
		}

		private void onRecycleClick(PointerEventData eventData)
		{
			if (_selected != null)
			{
				// The window stays open; any resulting slot state change reaches updateSlots
				// through SLOT_STATE_CHANGE.
				OrderCommands.Decline(_selected.Id);
			}
		}
	}
}
