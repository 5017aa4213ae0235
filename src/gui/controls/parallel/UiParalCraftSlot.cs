/*
 * Renders one slot of a parallel craft by switching a state machine among six child mediators, one
 * per slot state. init builds the children and registers each one as a state. _validateData then
 * picks the state from the slot model or, when there is no model, from the slot group's condition,
 * and hands the shared data to the chosen child. Data changes and time-offset signals re-pick
 * without a transition. State-change signals re-pick with one and, for the last open slot,
 * dispatch SlotViewAdded once the view has caught up. Signal handlers are added in enable and
 * removed in disable.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.parallel;
using Brirerix.gui.utils;
using Brirerix.model.proxy.parallel;
using Brirerix.modules.storage.model;
using Brirerix.objects;
using UnityEngine;
using Mivotix.Di;

#pragma warning disable 0649

namespace Brirerix.gui.controls.parallel
{
    public class UiParalCraftSlot : UiMediatorComposite<ParalCraftSlotViewDataProvider, CompParalCraftRenderer>
    {
        /// <summary>
        /// State keys used for the state machine and, by the spine-based children, to look up slot
        /// views in ParalCraftProxy.SlotViews.
        /// </summary>
        public static class States
        {
            public const string READY = "READY";
            public const string PROCCESS = "PROCCESS";
            public const string WAITING = "WAITING";
            public const string EMPTY = "EMPTY";
            public const string BUY = "BUY";
            public const string UNAVAILABLE = "UNAVAILABLE";
        }

        [Inject] public ParalCraftSignals ParalCraftSignals;

        [Inject] public UIBuilder UIBuilder;
        [Inject] public Brirerix.gui.utils.UIBehaviorBuilder UIBehaviorBuilder;

        [Inject] public Brirerix.model.proxy.parallel.ParalCraftProxy ParalCraftProxy;

        private UIMediator _empty;

        private UiParalCraftSlotBuy _buy;
        private UIParalCraftSlotReady _ready;
        private UiParalCraftSlotProcess _proccess;
        private UiParalCraftSlotWait _waiting;
        private UiParalCraftSlotUnavailable _unavailable;

        private StateMachine _stateMachine;

        protected override void init()
        {
            base.init();

            _empty = UIBuilder.BuildProto(View.PrefabEmpty);
            _buy = UIBuilder.BuildProto<UiParalCraftSlotBuy>(View.PrefabBuy);
            _ready = UIBuilder.BuildProto<UIParalCraftSlotReady>(View.PrefabReady);
            _waiting = UIBuilder.BuildProto<UiParalCraftSlotWait>(View.PrefabWaiting);
            _proccess = UIBuilder.BuildProto<UiParalCraftSlotProcess>(View.PrefabProgress);
            _unavailable = UIBuilder.BuildProto<UiParalCraftSlotUnavailable>(View.PrefabUnavailable);

            // Each child is registered under its key, which _validateData later passes to
            // ChangeState.
            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.READY, _ready);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.PROCCESS, _proccess);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.WAITING, _waiting);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.EMPTY, _empty);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.BUY, _buy);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.UNAVAILABLE, _unavailable);
        }

        public override void dataChanged()
        {
            base.dataChanged();
            _validateData(false);
        }

        /// <summary>
        /// useTransition is also stored on the data, so children can tell an animated switch from a
        /// plain refresh; the slot base uses it to allow a random animation frame only when there
        /// is no transition.
        /// </summary>
        private void _validateData(bool useTransition)
        {
            Data.UseTransition = useTransition;
            // With no slot model the choice comes from the group's slot info: BUY when its
            // condition holds, UNAVAILABLE otherwise.
            if (Data.SlotModel == null)
            {
                var slotGroupInfo = ParalCraftProxy.GetSlotsGroupInfo(Data.CraftModel);
                var slotInfo = slotGroupInfo.Slots[Data.Index];
                
                // A null entry at this index is treated as an error, not as an empty slot.
                if (slotInfo == null)
                {
                    throw new System.ArgumentException("Invalid slot index!");
                }

                if (!slotInfo.ConditionIsTrue())
                {
                    _unavailable.Data = Data;
                    _stateMachine.ChangeState(States.UNAVAILABLE, useTransition);
                }
                else
                {
                    _buy.Data = Data;
                    _stateMachine.ChangeState(States.BUY, useTransition);
                }
            }
            else
            {
                switch (Data.SlotModel?.State)
                {
                    case ParalCraftSlotModelState.PROCCESS:
                        _proccess.Data = Data;
                        _stateMachine.ChangeState(States.PROCCESS, useTransition);
                        break;
                    case ParalCraftSlotModelState.WAITING:
                        _waiting.Data = Data;
                        _stateMachine.ChangeState(States.WAITING, useTransition);
                        break;
                    case ParalCraftSlotModelState.READY:
                        _ready.Data = Data;
                        _stateMachine.ChangeState(States.READY, useTransition);
                        break;
                    // Any other state falls back to EMPTY; the empty child's data is not updated.
                    default:
                        _stateMachine.ChangeState(States.EMPTY, useTransition);
                        break;
                }
            }

            View.RendererButton.SetObjectKey(UILinks.PARAL_CRAFT_SLOT);
        }

        protected override void enable()
        {
            base.enable();

            ParalCraftSignals.SlotStateChanged.add(_stateChanged);
            ParalCraftSignals.SlotTimeOffset.add(_onTimeOffset);
        }

        /// <summary>
        /// Ignores offsets for other crafts or slot indexes; for its own slot it refreshes the
        /// state without an animated switch.
        /// </summary>
        private void _onTimeOffset(Brirerix.model.proxy.parallel.ParalCraftObjectModel craft, Brirerix.model.proxy.parallel.ParalCraftSlotModel slot)
        {
            if (Data is null || Data.CraftModel != craft || Data.Index != slot.Index)
            {
                return;
            }
            
            _validateData(false);
        }
        
        /// <summary>
        /// Runs after a state change of the last open slot, once the viewed state matches the
        /// target; it needs both craft and slot models to announce the slot view.
        /// </summary>
        private void animComplete()
        {
            if (Data?.CraftModel is null || Data.SlotModel is null) return;

            ParalCraftSignals.SlotViewAdded.dispatch(Data.CraftModel, Data.SlotModel);
        }

        private void _stateChanged(Brirerix.model.proxy.parallel.ParalCraftObjectModel craft, Brirerix.model.proxy.parallel.ParalCraftSlotModel slot)
        {
            if (Data == null || Data.CraftModel != craft || Data.Index != slot.Index)
            {
                return;
            }
            
            _validateData(true);
            // Only the last open slot announces itself: with OpenSlotsCount 3, only the slot at
            // index 2 reaches this branch.
            if (Data.Index == Data.CraftModel.OpenSlotsCount - 1)
            {
                // If the machine already shows the target state, announce now; otherwise wait once
                // for the next Changed signal.
                if (_stateMachine.ViewedState == _stateMachine.TargetState)
                {
                    animComplete();
                }
                else
                {
                    _stateMachine.Changed.addOnce(animComplete);
                }
            }
        }

        protected override void disable()
        {
            // Removing the pending one-shot handler keeps animComplete from firing after the slot
            // is disabled.
            _stateMachine.Changed.remove(animComplete);
            ParalCraftSignals.SlotStateChanged.remove(_stateChanged);
            ParalCraftSignals.SlotTimeOffset.remove(_onTimeOffset);

            base.disable();
        }
    }
 
}
