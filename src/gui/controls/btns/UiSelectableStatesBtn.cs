/*
 * Selectable button that swaps between two button mediators, one for selected and one for
 * unselected, through a state machine. init builds each state from its view prototype: a text
 * button when the matching text was set before init, otherwise a plain button. Whenever the shown
 * state changes, that view's pointer signals are routed into one BtnSignals object, so subscribers
 * to Click, DownSignal and the others need not know which state is shown. The object key and the
 * interactable flag are reapplied to the new view. Selected switches state only while the machine
 * is enabled, and enable reapplies the stored value.
 */
using Brirerix.controller.behaviors;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp;
using Brirerix.gui.comp.selectable;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;
using org.osflash.signals;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Di = Mivotix.Di;

namespace Brirerix.gui.controls.btns
{
	public class UiSelectableStatesBtn<TData> : UiMediatorComposite<TData, CompSelectableStatesBtn>, ISelectable
	{
		private class States
		{
			public const string SELECTED = "READY";
			public const string UNSELECTED = "UNSELECTED";
		}
		
		[Di.Inject]
		public UIBehaviorBuilder builder;

		[Di.Inject]
		public UIBuilder uibuilder;
		
		private StateMachine _stateMachine;
		private bool _selected;
		
		/// <summary>
		/// SelectedText and DeselectedText are read only in init, so they must be assigned before
		/// it runs; later changes have no effect.
		/// </summary>
		public TextData SelectedText;
		public TextData DeselectedText;
		/// <summary>
		/// Single forwarding point whose signals survive state switches; the public signal
		/// properties expose it.
		/// </summary>
		private BtnSignals _signals = new BtnSignals();
		/// <summary>
		/// Defaults to true and is stored so it can be reapplied whenever the state changes.
		/// </summary>
		private bool _interactable=true;

		public override void SetObjectKey(string value)
		{
			base.SetObjectKey(value);
			
			// The key also goes to the view of the state now shown; OnStateChanged repeats this
			// for views shown later.
			GameButton stateView = GetStateView();
			if (stateView != null)
			{
				stateView.SetObjectKey(value);
			}
		}

		private GameButton GetStateView()
		{
			if (_stateMachine?.ViewedState != null)
			{
				// Only a UiBtn state yields a view here; a UiBtnText state returns null.
				StateUIMediator buttonState = _stateMachine.GetState(_stateMachine.ViewedState) as StateUIMediator;

				if (buttonState != null && buttonState.Mediator != null && buttonState.Mediator is UiBtn)
				{
					UiBtn uiBtn = buttonState.Mediator as UiBtn;
					return uiBtn.View;
				}				
			}

			return null;
		}

		protected override void init()
		{
			base.init();

			_stateMachine = builder.BuildStateMachine(this);
			// Changed is subscribed before the states are added, so the first state switch is
			// already handled.
			_stateMachine.Changed.add(OnStateChanged);

			if (SelectedText != null)
			{
				UiBtnText btn = uibuilder.BuildProtoTextBtn(View.ProtoSelected, SelectedText);
				builder.AddUIState(_stateMachine, States.SELECTED, btn);
			}
			else
			{
				UiBtn btn = uibuilder.BuildProtoBtn(View.ProtoSelected);
				builder.AddUIState(_stateMachine, States.SELECTED, btn);
			}

			if (DeselectedText != null)
			{
				UiBtnText btn = uibuilder.BuildProtoTextBtn(View.ProtoDeselected, DeselectedText);
				builder.AddUIState(_stateMachine, States.UNSELECTED, btn);
			}
			else
			{
				UiBtn btn = uibuilder.BuildProtoBtn(View.ProtoDeselected);
				builder.AddUIState(_stateMachine, States.UNSELECTED, btn);
			}
		}
		
		
		public bool interactable {
			get { return _interactable; }
			set {
				_interactable = value;
				updateStateInteractable();
			}
		}
		
		/// <summary>
		/// Only a UiBtnText state gets the flag; a plain UiBtn state's view is left as it is.
		/// </summary>
		private void updateStateInteractable() {
			StateUIMediator btnState = _stateMachine.GetState(_stateMachine.ViewedState) as StateUIMediator;
			if (btnState != null) {
				UiBtnText btn = btnState.Mediator as UiBtnText;
				
				if (btn != null) {
					btn.View.interactable = _interactable;
				}
			}
		}
		
		private void OnStateChanged()
		{
			StateUIMediator buttonState = _stateMachine.GetState(_stateMachine.ViewedState) as StateUIMediator;

			if (buttonState != null && buttonState.Mediator != null)
			{
				if (buttonState.Mediator is UiBtn)
				{
					_signalsTarget = (buttonState.Mediator as UiBtn).View;
				}
				else if (buttonState.Mediator is UiBtnText)
				{
					_signalsTarget = (buttonState.Mediator as UiBtnText).View;
				}
			}

			if (_signalsTarget != null)
			{
				// Each of the view's pointer signals is routed into the matching BtnSignals
				// dispatch method, which fires only if that signal was requested.
				_signalsTarget.Click.add(_signals.DispatchClick);
				_signalsTarget.Down.add(_signals.DispatchDown);
				_signalsTarget.Exit.add(_signals.DispatchExit);
				_signalsTarget.Enter.add(_signals.DispatchEnter);
				_signalsTarget.Up.add(_signals.DispatchUp);
			}

			// The object key is reapplied here because each state owns a separate view.
			GameButton stateView = GetStateView();

			if (stateView != null)
			{
				stateView.SetObjectKey(GetObjectKey());
			}
			
			updateStateInteractable();
		}

		private GameButton _signalsTarget;

		private void UnregisterSignalsTarget()
		{
			if (_signalsTarget != null)
			{
				_signalsTarget.Signals.RemoveAllSignals();
			}
		}

		protected override void enable()
		{
			base.enable();
			// Setting Selected while disabled only stored the value, so it is applied now.
			Selected = _selected;
		}

		public bool Selected
		{
			get { return _selected; }
			set
			{
				_selected = value;

				// While the machine is not enabled, the value is only stored; enable applies it
				// later.
				if (_stateMachine != null && _stateMachine.BehaviorState == BehStates.Enabled)
				{
					if (_selected)
					{
						_stateMachine.ChangeState(States.SELECTED);
					}
					else
					{
						_stateMachine.ChangeState(States.UNSELECTED);
					}
				}
			}
		}

		public Signal<PointerEventData> OverSignal => _signals.GetEnterSignal;

		public Signal<PointerEventData> CurrentTargetClick => _signals.GetCurrentTargetClick;

		public Signal<PointerEventData> OutSignal => _signals.GetExitSignal;

		public Signal<PointerEventData> DownSignal => _signals.GetDownSignal;

		public Signal<PointerEventData> UpSignal => _signals.GetUpSignal;
		
		public Signal<PointerEventData> Click => _signals.GetClick;

		public void CloseHint()
		{
			// Only a plain UiBtn state's view is asked to close its hint; in any other case the
			// null-conditional chain does nothing.
			if (_stateMachine?.ViewedState != null)
			{
				StateUIMediator buttonState = _stateMachine.GetState(_stateMachine.ViewedState) as StateUIMediator;
				(buttonState?.Mediator as UiBtn)?.View.CloseHint();
			}
		}
	}
}
