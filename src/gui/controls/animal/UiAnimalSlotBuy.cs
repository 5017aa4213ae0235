/*
 * Buy state of an animal slot, itself a two-state machine that switches between a normal buy
 * button and an accept view with price and cancel. Both sub-views share one AnimalBuyObserver.
 * Their clicks come back here as start, cancel and confirm, which change the state and forward
 * OnStartBuy or OnCancelBuy on AnimalSignals. _acceptBuyDataIndex remembers which slot index has
 * the accept view open, so hiding that slot mid-purchase reports a cancel.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.controller.farms;
using Brirerix.gui.comp.animal;
using Brirerix.gui.utils;
using Brirerix.objects;

using Mivotix.Di;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.animal
{
    internal class UiAnimalSlotBuy : UiMediatorComposite<AnimalSlotViewDataProvider, CompAnimalSlotBuy>
    {
        private static class States
        {
            public const string NORMAL = "NORMAL";
            public const string ACCEPT = "ACCEPT";
        }
        [Inject]
        public AnimalCmds AnimalCmds;
        [Inject]
        public UIBuilder UIBuilder;
        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;

        [Inject]
        public AnimalSignals AnimalSignals;

        private AnimalBuyObserver _observer;

        private UiAnimalSlotBuyNormal _normal;
        private UiAnimalSlotBuyAccept _accept;
        private StateMachine _stateMachine;
        private int _acceptBuyDataIndex;
        protected override void init()
        {
            base.init();

            // Created before the sub-views so both receive the same observer instance.
            _observer = new AnimalBuyObserver();

            _normal = UIBuilder.BuildProto<UiAnimalSlotBuyNormal>(View.PrefabNormal);
            _normal.Observer = _observer;
            _normal.Initialize(View.gameObject.transform);

            _accept = UIBuilder.BuildProto<UiAnimalSlotBuyAccept>(View.PrefabAccept);
            _accept.Observer = _observer;
            _accept.Initialize(View.gameObject.transform);

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.NORMAL, _normal);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.ACCEPT, _accept);
        }

        protected override void enable()
        {
            base.enable();
            OnVisibleChanged.add(onVisibleChanged);
            _observer.GetStartBuySgn().add(startBuy);
            _observer.GetCancelBuySgn().add(cancelBuy);
		    _observer.GetConfirmBuySgn().add(confirmBuy);
        }

       

        void confirmBuy()
        {
            // Confirm returns to normal without dispatching OnCancelBuy. The purchase command
            // itself is issued by the accept view.
            _acceptBuyDataIndex = -1;
            _stateMachine.ChangeState(States.NORMAL, true);
        }

        private void onVisibleChanged()
        {
            // Fires only when this slot becomes inactive while the accept view is the target state
            // for the same index. A pending purchase that gets hidden is reported as cancelled.
            if (IsActive == false && _stateMachine != null && _acceptBuyDataIndex == Data.Index && _stateMachine.TargetState == States.ACCEPT)
            {
                _acceptBuyDataIndex = -1;
                AnimalSignals.OnCancelBuy.dispatch();
            }
        }

        private void startBuy()
        {
            _stateMachine.ChangeState(States.ACCEPT, true);
            // Records which slot index opened the accept view, which onVisibleChanged checks
            // later.
            _acceptBuyDataIndex = Data.Index;
            AnimalSignals.OnStartBuy.dispatch();
        }

        private void cancelBuy()
        {
            _acceptBuyDataIndex = -1;
            _stateMachine.ChangeState(States.NORMAL, true);
            AnimalSignals.OnCancelBuy.dispatch();
        }

        protected override void disable()
        {
            OnVisibleChanged.remove(onVisibleChanged);

            // _observer is null after Destroy, and then unsubscribing is skipped.
            if (_observer != null)
            {
                _observer.GetConfirmBuySgn().remove(confirmBuy);
                _observer.GetStartBuySgn().remove(startBuy);
                _observer.GetCancelBuySgn().remove(cancelBuy);
            }

            base.disable();
        }

        public override void dataChanged()
        {
            base.dataChanged();

            _normal.Data = Data;
            _accept.Data = Data;

            // New data always resets to the normal button without animation, closing any open
            // accept view.
            _stateMachine.ChangeState(States.NORMAL, false);
        }

        public override void Destroy(bool destroyGameObject = true)
        {
            if (_observer != null)
            {
                // Removes every listener on the observer's signals and drops the observer.
                _observer.Destroy();
                _observer = null;
            }
            base.Destroy(destroyGameObject);
        }
    }
}
