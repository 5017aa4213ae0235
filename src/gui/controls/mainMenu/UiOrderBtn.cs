/*
 * Order desk button with two visual states, NORMAL and IN_AWARD, each built from a prefab and
 * registered in a state machine. Enable subscribes to the slot-state signal and the click, then
 * validates once. Any slot change re-evaluates which state to show, and a click opens the desk.
 */
using Brirerix.controller.hint;
using Brirerix.controller.orders;
using Brirerix.model.proxy;
using Brirerix.model.orders;
using Brirerix.model.provider;
using Brirerix.model.proxy.localizeText;
using Brirerix.gui.comp.mainMenu;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.controller.behaviors.stateMachine;
using UnityEngine.EventSystems;
using Mivotix.Di;

namespace Brirerix.gui.controls.mainMenu {
	public class UiOrderBtn : UiMediatorComposite<int, CompOrderBtn> {

		/// <summary>
		/// These keys are private to this button and separate from the mailbox state keys.
		/// </summary>
		private static class States {
			public const string NORMAL = "NORMAL";
			public const string IN_AWARD = "IN_AWARD";
		}

		//==============================================INJECTION

		[Inject] public OrderCommands orderCommands;
		[Inject] public OrderSignals OrderSignals;
		[Inject] public OrdersProxy OrderProxy;
		[Inject] public HintUtils HintUtils;
		[Inject] public UIBehaviorBuilder UIBehaviorBuilder;
		[Inject] public UIBuilder UIBuilder;

		//==============================================CONSTRUCTOR

		public UiOrderBtn() {
		}

		//==============================================OVERRIDE

		private StateMachine _stateMachine;

		protected override void init() {
			base.init();

			// One mediator is built per prefab; the state machine switches which one is active.
			UIMediator uiStateNormal = UIBuilder.BuildProto(View.PrefabNormal);
			UIMediator uiStateInAward = UIBuilder.BuildProto(View.PrefabInAward);

			_stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
			UIBehaviorBuilder.AddUIState(_stateMachine, States.NORMAL, uiStateNormal);
			UIBehaviorBuilder.AddUIState(_stateMachine, States.IN_AWARD, uiStateInAward);

			View.Btn.HintData = HintUtils.GetTextHintData(View.Btn.gameObject.transform,
				"MainMenu.Order.hint.title", "MainMenu.Order.hint.descr");
		}

		void onOrderClick(PointerEventData pointerEventData)
		{
			// Opens the desk with a null argument.
			orderCommands.OpenDesk(null);
		}

		protected override void enable() {
			base.enable();
			OrderSignals.SLOT_STATE_CHANGE.add(orderSlotStateChanged);
			View.Btn.Click.add(onOrderClick);
			// Slot changes made while disabled were not heard, so the state is re-derived on
			// enable.
			validateState();
		}

		/// <summary>
		/// The slot id is ignored; the whole proxy is checked again.
		/// </summary>
		void orderSlotStateChanged(int slotId) {
			validateState();
		}

		void validateState() {
			// If GetOrderInState finds any InAward order, IN_AWARD is shown; for example, one
			// awarded order among three selects IN_AWARD, and none selects NORMAL.
			if (OrderProxy.GetOrderInState(OrderState.InAward)!=null) {
				_stateMachine.ChangeState(States.IN_AWARD);
			} else {
				_stateMachine.ChangeState(States.NORMAL);
			}            
        }

        protected override void disable() {
            OrderSignals.SLOT_STATE_CHANGE.remove(orderSlotStateChanged);
            View.Btn.Click.remove(onOrderClick);
            base.disable();
        }
    }
}
