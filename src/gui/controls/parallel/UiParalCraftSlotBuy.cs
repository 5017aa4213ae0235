/*
 * Shows a slot that can be bought, toggling between a normal view and a purchase-confirmation
 * view. Both children share one observer. Its start-buy signal switches this mediator to ACCEPT
 * and its end-buy signal switches it back to NORMAL, each with a transition. Every data change
 * passes the data to both children and resets to NORMAL without a transition. The observer lives
 * until Destroy, while the signal handlers are tied to enable and disable.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.parallel;
using Brirerix.gui.utils;
using UnityEngine;

namespace Brirerix.gui.controls.parallel
{
    class UiParalCraftSlotBuy : UiMediatorComposite<ParalCraftSlotViewDataProvider, CompParalCraftSlotBuy>
    {
        private static class States
        {
            public const string NORMAL = "NORMAL";
            public const string ACCEPT = "ACCEPT";
        }

        [Mivotix.Di.Inject] public Brirerix.gui.utils.UIBuilder UIBuilder;
        [Mivotix.Di.Inject] public Brirerix.gui.utils.UIBehaviorBuilder UIBehaviorBuilder;

        /// <summary>
        /// Shared by both children, so the normal view's button and the accept view's cancel button
        /// can drive this mediator's state.
        /// </summary>
        private ParalCraftSlotBuyObserver _observer;
        private UiParalCraftSlotBuyNormal _normal;
        private UiParalCraftSlotBuyAccept _accept;
        private StateMachine _stateMachine;
        protected override void init()
        {
            base.init();

            _observer = new ParalCraftSlotBuyObserver();
            
            _normal = UIBuilder.BuildProto<UiParalCraftSlotBuyNormal>(View.PrefabNormal);
            _normal.Observer = _observer;
            _normal.Initialize(View.gameObject.transform);
            
            _accept = UIBuilder.BuildProto<UiParalCraftSlotBuyAccept>(View.PrefabAccept);
            _accept.Observer = _observer;
            _accept.Initialize(View.gameObject.transform);
            
            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.NORMAL, _normal);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.ACCEPT, _accept);
        }

        protected override void enable()
        {
            base.enable();
            
            _observer.GetStartBuySgn().add(startBuy);
            _observer.GetEndBuySgn().add(endBuy);
        }

        private void startBuy()
        {
            _stateMachine.ChangeState(States.ACCEPT, true);
        }

        private void endBuy()
        {
            _stateMachine.ChangeState(States.NORMAL, true);
        }

        protected override void disable()
        {
            // _observer is null once Destroy has run, so the handlers are removed only while it
            // exists.
            if (_observer != null)
            {
                _observer.GetStartBuySgn().remove(startBuy);
                _observer.GetEndBuySgn().remove(endBuy);
            }

            base.disable();
        }        

        public override void dataChanged()
        {
            base.dataChanged();
            
            _normal.Data = Data;
            _accept.Data = Data;
            
            // A new data set always drops a pending confirmation.
            _stateMachine.ChangeState(States.NORMAL, false);
        }

        /// <summary>
        /// The observer is kept across disable and enable and released only here.
        /// </summary>
        public override void Destroy(bool destroyGameObject = true)
        {
            if (_observer != null)
            {
                _observer.Destroy();
                _observer = null;
            }
            
            base.Destroy(destroyGameObject);
        }
    }
}
