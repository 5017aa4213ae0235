/*
 * Buy control for a locked waiting slot, toggling between a plus view and a cost view. Both views
 * share one BuyObserver: the plus signal switches to the cost view and the cancel signal switches
 * back. Both switches are ignored when there is no data or when the data's observer has buying
 * turned off. Each data change pushes the data into both views and returns to the plus view.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using stateMachine = Brirerix.controller.behaviors.stateMachine;
	using utils = Brirerix.gui.utils;
	using comp = Brirerix.gui.comp.serialCrafting;

	public class UISerialCraftWaitBuy : UiMediatorComposite<UISerialCraftWaitData,comp.CompSerialCraftWaitBuy>
	{
		/// <summary>
		/// Signals raised by the two sub-views and handled by the parent. Subscriptions are added
		/// in enable and removed in disable, so a disabled control ignores them.
		/// </summary>
		public class BuyObserver
		{
			public org.osflash.signals.Signal Plus = new org.osflash.signals.Signal();
			public org.osflash.signals.Signal Cancel = new org.osflash.signals.Signal();

		}

		public class States
		{
			public const string Normal = "Normal";
			public const string Cost = "Cost";
		}

		[Mivotix.Di.Inject]
		public utils.UIBuilder UIBuilder;

		[Mivotix.Di.Inject]
		public utils.UIBehaviorBuilder UIBehaviorBuilder;

		private UISerialCraftWaitBuyNormalState _normalState;
		private UISerialCraftWaitBuyCostState _costState;

		private stateMachine.StateMachine _stateMachine;

		private BuyObserver _observer;

		public UISerialCraftWaitBuy () {}

		public stateMachine.StateMachine StateMachine {
			get {
				return _stateMachine;
			}
		}

		public UISerialCraftWaitBuyNormalState NormalState {
			get {
				return _normalState;
			}
		}

		protected override void init ()
		{
			base.init();
			_observer = new BuyObserver();
			_normalState = UIBuilder.BuildProto<UISerialCraftWaitBuyNormalState>(View.PlusStatePrefab);
			_normalState.Observer = _observer;
			_costState = UIBuilder.BuildProto<UISerialCraftWaitBuyCostState>(View.CostStatePrefab);
			_costState.Observer = _observer;

			_stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
			UIBehaviorBuilder.AddUIState(_stateMachine, States.Cost, _costState);
			UIBehaviorBuilder.AddUIState(_stateMachine, States.Normal, _normalState);
		}

		public override void dataChanged ()
		{
			base.dataChanged();
			_normalState.Data = Data;
			_costState.Data = Data;
			_stateMachine.ChangeState( States.Normal );
		}

		protected override void disable ()
		{
			_observer.Cancel.remove(ToCancel);
			_observer.Plus.remove(ToBuy);
			base.disable ();
		}

		protected override void enable ()
		{
			base.enable();
			_observer.Cancel.add(ToCancel);
			_observer.Plus.add(ToBuy);
		}

		private void ToBuy()
		{
			if(Data == null || !Data.Observer.BuySlotEnable)
				return;
			_stateMachine.ChangeState(States.Cost, true);
		}

		private void ToCancel()
		{
			if(Data == null || !Data.Observer.BuySlotEnable)
				return;
			_stateMachine.ChangeState(States.Normal, true);
		}
	}

}
