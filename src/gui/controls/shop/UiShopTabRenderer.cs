/*
 * Grid cell for one tab id that switches between an empty look and a normal tab look through a
 * state machine. Both looks are built in init. An id of -1, the padding used by the tab grid,
 * selects EMPTY; any other id is passed to the normal view and selects NORMAL.
 */
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.shop;
using Brirerix.gui.utils;
using UnityEngine;
using Mivotix.Di;
using Brirerix.controller.behaviors.stateMachine;

namespace Brirerix.gui.controls.shop
{
    class UiShopTabRenderer : UiMediatorComposite<int, CompShopTab>
    {
        [Inject] public UIBuilder UiBuilder;
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;

        private UIMediator _empty;
        private UiShopTabNormal _normal;

        private StateMachine _stateMachine;

        protected override void init()
        {
            base.init();
            _empty = UiBuilder.BuildProto(View.PrefabEmpty);
            _normal = UiBuilder.BuildProto<UiShopTabNormal>(View.PrefabNormal);

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);

            UIBehaviorBuilder.AddUIState(_stateMachine, States.EMPTY, _empty, null);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.NORMAL, _normal, null);
        }

        static class States
        {
            public const string EMPTY = "EMPTY";
            public const string NORMAL = "NORMAL";
        }

        public override void dataChanged()
        {
            base.dataChanged();
            // Data changes are applied at once, without a transition.
            _validateData(false);
        }
        
        private void _validateData(bool useTransition)
        {
            if (Data != -1)
            {
                // Data is set before the state change so the normal tab already shows the new tab
                // when it becomes visible.
                _normal.Data = Data;
                _stateMachine.ChangeState(States.NORMAL, useTransition);
            }
            else
            {
                _stateMachine.ChangeState(States.EMPTY, useTransition);
            }
        }
    }
}
