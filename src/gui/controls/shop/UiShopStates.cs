/*
 * Switches the shop between the tab menu and the goods menu through a state machine driven by the
 * shared window observer. Both child mediators are created and injected in init, then registered
 * as states. On enable, an unset state falls back to TABS, the observer signals are subscribed,
 * and the current state is applied without a transition; later state changes use transitions. The
 * goods menu receives the observer's current tab whenever it is entered or the tab changes while
 * it is showing.
 */
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.shop;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.proxy.shop;
using Mivotix.Di;

namespace Brirerix.gui.controls.shop
{
    public class UiShopStates : UiMediatorComposite<int, CompShopStates>
    {
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;

        private UiShopStateTabs _tabs;
        private UiShopStateGoods _goods;
        private Brirerix.controller.behaviors.stateMachine.StateMachine _stateMachine;
        private ShopWindowObserver _observer;

        public UiShopStates(ShopWindowObserver observer)
        {
            _observer = observer;
        }

        public Brirerix.controller.behaviors.stateMachine.StateMachine StateMachine
        {
            get { return _stateMachine; }
        }

        public UiShopStateGoods Goods
        {
            get { return _goods; }
        }

        protected override void init()
        {
            base.init();
            _tabs = new UiShopStateTabs(_observer) { Prototype = View.PrefabTabsMenu };
            // Children built with new are injected by hand before they are used.
            injector.InjectInto(_tabs);

            _goods = new UiShopStateGoods() { Prototype = View.PrefabGoodsMenu };
            injector.InjectInto(Goods);

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
            _stateMachine.ResetTargetStateOnDisable = true;

            UIBehaviorBuilder.AddUIState(StateMachine, UiWindowShop.States.TABS, _tabs, this);
            UIBehaviorBuilder.AddUIState(StateMachine, UiWindowShop.States.GOODS, Goods, this);
        }

        protected override void enable()
        {
            base.enable();
            // The window writes NAN back on disable, so a reopened shop starts at the tab menu.
            if (_observer.CurrentState == UiWindowShop.States.NAN)
            {
                _observer.CurrentState = UiWindowShop.States.TABS;
            }

            _observer.StateChangeSgn.add(stateChanged);
            _observer.TabChangeSgn.add(tabChanged);
            _validateState(false);
        }

        private void tabChanged()
        {
            // Tab changes are not forwarded while the tab menu shows; the goods menu gets its tab
            // when GOODS is entered through _validateState.
            if (_observer.CurrentState == UiWindowShop.States.GOODS)
            {
                Goods.Data = _observer.CurrentTab;
            }
        }

        private void stateChanged()
        {
            _validateState(true);
        }

        protected override void disable()
        {
            _observer.StateChangeSgn.remove(stateChanged);
            _observer.TabChangeSgn.remove(tabChanged);
            base.disable();
        }

        private void _validateState(bool useTransition)
        {
            if (_observer.CurrentState == UiWindowShop.States.GOODS)
            {
                // Goods data is set before the state change so the goods menu already holds its
                // tab's list when it becomes active.
                Goods.Data = _observer.CurrentTab;
            }

            StateMachine.ChangeState(_observer.CurrentState, useTransition);
        }
    }
}
