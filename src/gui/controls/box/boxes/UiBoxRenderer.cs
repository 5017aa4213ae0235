/*
 * Renders one box slot by switching a state machine between four prebuilt child views (empty,
 * static, process, ready) that follow the slot model's state. The first data assignment switches
 * without a transition, while later state-change signals for the same slot index switch with one.
 * The chosen child view receives the slot model before the switch. A button-state child receives
 * the same data after each update, and completed state-machine transitions are forwarded through
 * TransitionComplete.
 */
using System;
using Brirerix.gui.comp.box.boxes;
using Mivotix.Di;
using Brirerix.gui.utils;
using Brirerix.gui.core;
using org.osflash.signals;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.model.box;
using Brirerix.model.items;
using System.Linq;
using Brirerix.model.provider;
namespace Brirerix.gui.controls.box.boxes
{
	public class UiBoxRenderer : UiMediatorComposite<BoxSlotModel,CompBoxRenderer>
	{
		[Inject]
		public BoxSignals BoxSignals;
		[Inject]
		public UIBehaviorBuilder UIBehaviorBuilder;
		[Inject]
		public UIBuilder UIBuilder;
		private Signal _transitionComplete;
		public Signal TransitionComplete
		{
			get
			{
				// The signal is created lazily on first access, so onTransitionComplete dispatches
				// nothing until some caller has read this property.
				return _transitionComplete ?? (_transitionComplete=new Signal());
			}
		}

		StateMachine _stateMachine;
		private UIMediator _empty;
		private UIBoxStateStatic _static;
		private UiBoxStateBase _process;
		private UiBoxStateBase _ready;
		private UiBoxBtnStates _btn;
		
		protected override void init ()
		{
			base.init ();
			// Child views must exist before they are registered as states below, and the machine
			// must be built before AddUIState is called on it.
			_btn = UIBuilder.BuildTypedMediator <UiBoxBtnStates,BoxSlotModel,CompBoxStates> (View.BoxBtnStates, this);
			_empty = UIBuilder.BuildProto(View.EmptyPrefab);
			_static = UIBuilder.BuildProto <UIBoxStateStatic> (View.StaticPrefab);
			_process = UIBuilder.BuildProto <UiBoxStateBase> (View.ProcessPrefab);
			_ready = UIBuilder.BuildProto<UiBoxStateBase> (View.ReadyPrefab);
			_stateMachine = UIBehaviorBuilder.BuildStateMachine (this);
			UIBehaviorBuilder.AddUIState (_stateMachine, States.EMPTY, _empty,this);
			UIBehaviorBuilder.AddUIState (_stateMachine, States.STATIC, _static,this);
			UIBehaviorBuilder.AddUIState (_stateMachine, States.PROCESS, _process,this);
			UIBehaviorBuilder.AddUIState (_stateMachine, States.READY, _ready,this);
			_stateMachine.TransitionComplete.add(onTransitionComplete);
		}

		private void onTransitionComplete ()
		{
			if(_transitionComplete!=null)
				_transitionComplete.dispatch();
		}

		private class States
		{
			public const string EMPTY = "EMPTY";
			public const string STATIC = "STATIC";
			public const string PROCESS = "PROCESS";
			public const string READY = "READY";
		}

		public override void dataChanged ()
		{
			base.dataChanged ();
			updateState(false);
			if (Data != null) {
				BoxSignals.SlotStateChanged.add(slotStateChanged);
				// The button key combines BOX_SLOT with the slot index, so each slot renderer gets
				// its own key.
				View.RendererButton.SetObjectKey(UILinks.BOX_SLOT + Data.Index);
			}
			else
			{
				BoxSignals.SlotStateChanged.remove(slotStateChanged);
			}
		}

		private void slotStateChanged (int slotIndex)
		{
			// The signal fires for every slot with only its index, so changes to other slots are
			// ignored here.
			if(Data!=null && Data.Index==slotIndex)
				updateState (true);
		}
		
		protected override void disable ()
		{
			BoxSignals.SlotStateChanged.remove(slotStateChanged);
			base.disable ();
		}
		private void updateState (bool useTransition)
		{
			if (Data != null) {
				switch (Data.State) {
					case BoxSlotModel.STATE_READY: 
						_ready.Data = Data;
					_stateMachine.ChangeState(States.READY, useTransition);
						break;
					case BoxSlotModel.STATE_EMPTY:	
						// With a transition, EMPTY goes through ChangeStateAfterTransition rather
						// than ChangeState; unlike the other three states, the empty view is given
						// no data.
						if(useTransition)
							_stateMachine.ChangeStateAfterTransition(States.EMPTY, useTransition);
						else
							_stateMachine.ChangeState(States.EMPTY, false);
						break;
					case BoxSlotModel.STATE_STATIC: 
						_static.Data = Data;
						_stateMachine.ChangeState(States.STATIC, useTransition);	
						break;
					case BoxSlotModel.STATE_PROCESS: 
						_process.Data = Data;
						_stateMachine.ChangeState(States.PROCESS, useTransition);	
						break;
				}
			}
			else
			{
				if(useTransition)
					_stateMachine.ChangeStateAfterTransition(States.EMPTY, useTransition);
				else
					_stateMachine.ChangeState(States.EMPTY, false);
			}
			_btn.AcceptData (Data);
		}
	}
}
