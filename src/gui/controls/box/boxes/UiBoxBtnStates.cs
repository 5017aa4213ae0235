/*
 * Chooses the action button for a box slot. SKIP is used while the slot crafts, FORCE for a
 * waiting slot while some other slot crafts, and START for a waiting slot when none crafts. A null
 * slot or any other state hides the whole object. The choice is made again on each data change
 * without a transition and on each SlotStateChanged signal with a transition while enabled.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.box.boxes;
using Brirerix.gui.utils;
using Mivotix.Di;
using Brirerix.model.box;
using Brirerix.model.proxy;
using Brirerix.utils;

namespace Brirerix.gui.controls.box.boxes
{
    public class UiBoxBtnStates : UiMediatorComposite<BoxSlotModel, CompBoxStates>
    {
        private class States
        {
            public const string SKIP = "SKIP";
            public const string START = "START";
            public const string FORCE = "FORCE";
        }

        [Inject] 
        public BoxSignals BoxSignals;

        [Inject]
        public BoxProxy BoxProxy;

        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;

        [Inject]
        public UIBuilder UIBuilder;

        StateMachine _stateMachine;

        UIBoxBtnForce _force;
        UIBoxBtnStart _start;        
        UIBoxBtnSkip _skip;

        protected override void init()
        {
            base.init();
            _force = UIBuilder.BuildProto<UIBoxBtnForce>(View.ForcePrefab);
            _start = UIBuilder.BuildProto<UIBoxBtnStart>(View.StartPrefab);
            _skip = UIBuilder.BuildProto<UIBoxBtnSkip>(View.SkipPrefab);

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, defaultAnimTransition: true);

            UIBehaviorBuilder.AddUIState(_stateMachine, States.SKIP, _skip);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.START, _start);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.FORCE, _force);
        }

        protected override void enable()
        {
            base.enable();
            BoxSignals.SlotStateChanged.add(slotStateChanged);
        }

        protected override void disable()
        {
            BoxSignals.SlotStateChanged.remove(slotStateChanged);
            base.disable();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            updateState(useTransition: false);
        }

        void slotStateChanged(int index)
        {
            // The slot index is not compared, because FORCE versus START depends on other slots'
            // states as well.
            if (Data != null)
            {
                updateState(useTransition: true);
            }
        }

        void updateState(bool useTransition)
        {
            // Reactivated first so an object hidden by an earlier call can show again. The final
            // else hides it once more when no button applies.
            gameObject.SetActive(true);

            if ( Data != null && Data.State == BoxSlotState.Craft)
            {
                _skip.Data = Data;
                _stateMachine.ChangeState(States.SKIP, useTransition);
            }
            else if (Data != null && Data.State == BoxSlotState.Wait)
            {
                // A non-null result means some slot is crafting, so this waiting slot can only be
                // forced, not started.
                if (BoxProxy.GetSlotByState(BoxSlotState.Craft) != null)
                {
                    _force.Data = Data;
                    _stateMachine.ChangeState(States.FORCE, useTransition);
                }
                else
                {
                    _start.Data = Data;
                    _stateMachine.ChangeState(States.START, useTransition);
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
