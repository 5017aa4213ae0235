/*
 * Switches a debug panel between five child views according to the item's State string. Init
 * builds a UI state machine on this mediator, creates mediators from the list, property list,
 * console, statistic and empty prototypes, and registers each under a state name. dataChanged
 * picks the state that matches Data.State, and uses None when Data is null.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.debug;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.gui.controls.debug
{
    public class UIDebugWindowState : UiMediatorComposite<DebugItemData, CompDebugWindowState>
    {
        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;

        [Inject]
        public UIBuilder UIBuilder;

        private StateMachine _stateMachine;

        private UIDebugStateList _stateList;
        private UIDebugConsole _consoleState;
        private UIMediator _statisticState;
        private UIDebugPropertyList _propertyList;
        
        protected override void init()
        {
            base.init();

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);

            _stateList = UIBuilder.BuildProto<UIDebugStateList>(View.StateList);
            _propertyList = UIBuilder.BuildProto<UIDebugPropertyList>(View.StatePropertyList);
            _consoleState = UIBuilder.BuildProto<UIDebugConsole>(View.Console);
            _statisticState = UIBuilder.BuildProto<UIMediator>(View.Statistic);
            // The empty view needs no field, because it is reached only through the state machine.
            UIMediator stateEmpty = UIBuilder.BuildProto<UIMediator>(View.Empty);

            // These names must match the strings that dataChanged compares against Data.State
            // exactly, including case; "list" is lower case while the others are capitalised.
            UIBehaviorBuilder.AddUIState(_stateMachine, "list", _stateList, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, "None", stateEmpty, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, "Console", _consoleState, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, "Statistic", _statisticState, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, "PropertyList", _propertyList, this);
        }
        
        public override void dataChanged()
        {
            base.dataChanged();
            // Set before the switch, so the nested list gets data even when another state is
            // shown; the list case assigns it again. Only the PropertyList case passes Data to the
            // property list, and Console and Statistic receive none.
            _stateList.Data = Data;

            if (Data != null)
            {
                // A State value that matches no case changes nothing, so the machine stays in its
                // current state.
                switch (Data.State)
                {
                    case "None":
                        _stateMachine.ChangeState("None", true);
                        break;
                    case "list":
                        _stateList.Data = Data;
                        _stateMachine.ChangeState("list", true);
                        break;
                    case "Console":
                        _stateMachine.ChangeState("Console", true);
                        break;
                    case "Statistic":
                        _stateMachine.ChangeState("Statistic", true);
                        break;
                    case "PropertyList":
                        _propertyList.Data = Data;
                        _stateMachine.ChangeState("PropertyList", true);
                        break;
                }
            }
            else
            {
                _stateMachine.ChangeState("None", true);
            }
        }
    }
}
