/*
 * Payment shop window with a diamonds tab and a coins tab, each backed by a
 * UiPaymentWindowStateBase registered as a state machine state. Data is the tab index to open:
 * dataChanged selects that tab, and tabSelected loads the matching shop's pay uid into the tab's
 * state and switches to it. The diamonds tab opens only while in-app purchases are active;
 * otherwise the coins tab is selected and an alarm window is shown. Each tab lists one renderer
 * per good of its shop and waits on PayInfoLoaded when the shop info is not yet available.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.controller.pay;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.payment;
using Brirerix.gui.controls.lists;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Mivotix.Di;
using UIWidgets;

namespace Brirerix.gui.controls.payment
{
	// data = int //tab index to open
	public class UiPaymentWindow : UiRootMediator<int, CompPaymentWindow>
	{
		[Inject] public UIBuilder UIBuilder;
		[Inject] public UIBehaviorBuilder UIBehaviorBuilder;
		[Inject] public PayProxy PayProxy;
		[Inject] public PayCmds PayCmds;
		[Inject] public PaySignals PaySignals;

		private UiPaymentWindowStateBase _diamonds;
		private UiPaymentWindowStateBase _coins;
		private UiTabsIcon _tabs;
		private StateMachine _stateMachine;

		private class States
		{
			public const string DIAMONDS = "DIAMONDS";
			public const string COINS = "COINS";
		}

		protected override void init()
		{
			base.init();

			View.TxtHead.SetTextLink("WindowPayment.Head");

			_diamonds = injector.InstantiateUnmapped<UiPaymentWindowStateBase>();
			_diamonds.Initialize(View.Diamonds);

			_coins = injector.InstantiateUnmapped<UiPaymentWindowStateBase>();
			_coins.Initialize(View.Coins);

			_stateMachine = UIBehaviorBuilder.BuildStateMachine(this);
			UIBehaviorBuilder.AddUIState(_stateMachine, States.DIAMONDS, _diamonds, this);
			UIBehaviorBuilder.AddUIState(_stateMachine, States.COINS, _coins, this);

			_tabs = UIBuilder.BuildTabsIcons(View.Tabs, this);
		}

		public override void dataChanged()
		{
			base.dataChanged();
			// Passes true as the second argument when selecting the tab given by Data.
			_tabs.Select(Data, true);
		}

		protected override void enable()
		{
			base.enable();
			_tabs.OnSelected.add(tabSelected);
			// Calling tabSelected once on enable sets the state machine to the tab that is already
			// selected, without waiting for OnSelected.
			tabSelected();
		}

		private void tabSelected()
		{
			string state = null;
			// Dispatched before the purchase check, so listeners get the requested tab even when
			// the diamonds tab is refused.
			PaySignals.PaymentWindowSelectTab.dispatch(_tabs.Selected);
			switch (_tabs.Selected)
			{
				case 1:
					state = States.COINS;
					_coins.Data = PayProxy.GetPayUidByGroup("coins_shop");
					break;

				case 0:
					if (PayProxy.IapIsActive)
					{
						state = States.DIAMONDS;
						_diamonds.Data = PayProxy.GetPayUidByGroup("diamonds_shop");
					}
					else
					{
						// Falls back to the coins tab without loading a state here; state stays
						// null, so the early return below skips ChangeState.
						_tabs.Select(1, false);
						PayCmds.ShowAlarmWindow();
						
					}
					break;
			}

			if (state == null) return; // exit if state is not selected

			_stateMachine.ChangeState(state);
		}
		protected override void disable()
		{
			_tabs.OnSelected.remove(tabSelected);
			base.disable();
		}
	}

	// Data = PayUid
	public class UiPaymentWindowStateBase : UiMediatorComposite<int, CompPaymentWindowState>
	{
		[Inject] public PayProxy PayProxy;
		[Inject] public PaySignals PaySignals;

		private UiUiList<int, CompSimpleList> _items;

		protected override void init()
		{
			base.init();
			_items = injector.InstantiateUnmapped<UiUiList<int, CompSimpleList>>();
			_items.RendererBuilder = new UIBuilderPaymentItem();
			_items.InitializeTyped(View.ItemList);
			AddChild(_items);
		}

		public override void dataChanged()
		{
			base.dataChanged();
			// Three cases: with no shop state model the list is cleared; with loaded shop info the
			// items are built now; otherwise the list is cleared until PayInfoLoaded reports this
			// pay uid.
			if (PayProxy.GetPayShopStateModel(Data) == null)
			{
				_items.Data = null;
			}
			else if (PayProxy.GetPayShopInfo(Data, false) != null)
			{
				updateItems();
			}
			else
			{
				_items.Data = null;
				PaySignals.PayInfoLoaded.add(payInfoLoaded);
			}
		}

		/// <summary>
		/// Ignores other uids and unsubscribes on a match, so the items are built once for this
		/// Data.
		/// </summary>
		private void payInfoLoaded(int paymentUid)
		{
			if (Data == paymentUid)
			{
				PaySignals.PayInfoLoaded.remove(payInfoLoaded);
				updateItems();
			}
		}

		/// <summary>
		/// Adds one item per good with the value PayUtils.BoughtUid(Data, good.Id);
		/// UiPaymentItemBase reads the pay uid and good id back from that value through PayUtils.
		/// </summary>
		private void updateItems()
		{
			ObservableList<int> items = new ObservableList<int>();
			PayShopInfo info = PayProxy.GetPayShopInfo(Data, true);
			foreach (PayGoodInfoBase good in info.Goods)
			{
				items.Add(PayUtils.BoughtUid(Data, good.Id));
			}
			_items.Data = items;
		}

		protected override void disable()
		{
			// Also drops a pending PayInfoLoaded subscription when the tab is disabled before the
			// info arrives.
			PaySignals.PayInfoLoaded.remove(payInfoLoaded);
			base.disable();
		}
	}
}
