/*
 * Renders one debug list entry by switching a state machine between button, toggle and property
 * sub-mediators, keyed by DebugItemState. init builds the three sub-mediators and registers them
 * under those keys. Each data change selects the state named by the data's RendererState and hands
 * the data to that state's mediator. While enabled, each Update tick copies the data's IsSelected
 * onto the row button and ticks the current sub-mediator if it implements IUpdatableDebugItem.
 */
using System;
using Brirerix.gui.comp.debug;
using Brirerix.gui.comp.selectable;
using Brirerix.gui.core;
using Brirerix.utils;
using UnityEngine.EventSystems;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp;
using Brirerix.gui.utils;
using Brirerix.inputs;
using Object = UnityEngine.Object;
using Brirerix.app;
using Mivotix.Di;

namespace Brirerix.gui.controls.debug {
	public class UIDebugItem:UiMediatorComposite<DebugItemData,CompDebugItem> {
		[Inject]
		public UIBehaviorBuilder UIBehaviorBuilder;
		[Inject]
		public UIBuilder UIBuilder;
		[Inject] public AppSignals AppSignals;
		private SelectableButton _btn;
		private StateMachine _stateMachine;
		/// <summary>
		/// Holds the viewed state's mediator when it implements IUpdatableDebugItem, and null
		/// otherwise. dataChanged sets it and onUpdate ticks it.
		/// </summary>
		private IUpdatableDebugItem _currentState;
		protected override void init() {
			base.init();
			_stateMachine = UIBehaviorBuilder.BuildStateMachine(this);
			_btn = View.RendererBtn;
			_btn.SetObjectKey(UILinks.ALWAYS_INTERACTIVE);
			 var button = UIBuilder.BuildProto<UIDebugItemButton>(View.StateButton);
			 var toggle = UIBuilder.BuildProto<UIDebugItemToggle>(View.StateToggle);
			 var property = UIBuilder.BuildProto<UIDebugItemText>(View.StateProperty);
			 UIBehaviorBuilder.AddUIState(_stateMachine,DebugItemState.Button,button,this);
			 UIBehaviorBuilder.AddUIState(_stateMachine,DebugItemState.Toggle,toggle,this);
			 UIBehaviorBuilder.AddUIState(_stateMachine,DebugItemState.Property,property,this);
		}

		protected override void disable() {
			base.disable();
			AppSignals.Update.remove(onUpdate);
		}

		private void onUpdate() {
			if (_btn != null) {
				_btn.Selected = Data.IsSelected;
			}
			if (_currentState != null) {
				_currentState.Update();
			}
		}

		protected override void enable() {
			base.enable();
			AppSignals.Update.add(onUpdate);
		}

		public override void dataChanged() {
			base.dataChanged();
			// The state must change before the lookup below, because the mediator read next is
			// taken from ViewedState after the switch.
			_stateMachine.ChangeState(Data.RendererState);
			StateUIMediator state = _stateMachine.GetState(_stateMachine.ViewedState,false) as StateUIMediator;
			IUIMediator mediator = state == null ? null : state.Mediator;
			if (mediator != null) {
				mediator.AcceptData(Data);
			}
			// Resetting to null when the new mediator is not updatable stops the previous row type
			// from still being ticked after the data changes.
			if (mediator is IUpdatableDebugItem) {
				_currentState = (IUpdatableDebugItem) mediator;
			}
			else {
				_currentState = null;
			}
		}
	}
}
