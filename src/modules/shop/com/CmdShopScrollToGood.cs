/*
 * Scrolls the open shop window to a given good. The good is resolved from an id, a GoodInfo or a
 * target item. execute switches to the good's tab and then waits until the state machine shows
 * "GOODS" and the goods list content is initialized, subscribing to those events when they haven't
 * happened yet. Any subscriptions left from an earlier run of the same instance are removed first,
 * so only the latest target is scrolled to.
 */
using Glib.utils.commands;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.controls;
using Brirerix.gui.controls.shop;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.shop;
using UnityEngine;

namespace Brirerix.modules.shop.com
{
    public class CmdShopScrollToGood : Command
    {
        [Mivotix.Di.Inject]
        public ShopProxy ShopProxy;
        [Mivotix.Di.Inject]
        public UIRootMngProxy UIRootMngProxy;
        [Mivotix.Di.Inject]
        public ShopWindowObserver ShopWindowObserver;

        private GoodInfo _good;
        private UiWindowShop _shopWindow;

        private StateMachine _stateMachine;
        private UiShopStateGoods _goods;

        public CmdShopScrollToGood()
        {
        }

        public CmdShopScrollToGood Init(int goodId)
        {
            _good = ShopProxy.GetGood(goodId, false);
            return this;
        }

        public CmdShopScrollToGood Init(GoodInfo good)
        {
            _good = good;
            return this;
        }

        public CmdShopScrollToGood Init(ItemPoint goodTarget)
        {
            _good = ShopProxy.GetGoodByTarget(goodTarget);
            return this;
        }

        public override void execute()
        {
            base.execute();

            // Cancels a scroll still waiting on a transition or on content initialization, so that
            // two targets can't both fire.
            breakScrolling();

            if (_good == null)
            {
                return;
            }

            var tabInfo = ShopProxy.GetTabByGood(_good.id);
            if (tabInfo == null)
            {
                return;
            }

            _shopWindow = UIRootMngProxy.GetMediator("ShopWindow") as UiWindowShop;
            // Only an enabled and initialized shop window is scrolled; otherwise nothing happens.
            if (_shopWindow == null || _shopWindow.State != UiMediatorState.Enabled || _shopWindow.IsInited == false)
            {
                return;
            }

            ShopWindowObserver.ChangeTab(tabInfo.id);

            _stateMachine = _shopWindow.ShopStates.StateMachine;
            // When the goods state isn't shown yet, scrolling waits for transitionComplete instead
            // of running now.
            if (_stateMachine.ViewedState != "GOODS")
            {
                _stateMachine.TransitionComplete.add(transitionComplete);
            }
            else
            {
                scroll();
            }
        }

        private void scroll()
        {
            _goods = _shopWindow.ShopStates.Goods;

            // A good missing from the list (index -1) is not scrolled to and no subscription is
            // made.
            int index = _goods.GetGoodIndex(_good.id);
            if (index != -1)
            {
                if (_goods.View.Content.IsInitialized)
                {
                    move();
                }
                else
                {
                    _goods.View.Content.Initialized += move;
                }
            }
        }

        private void move()
        {
            // Unsubscribing first makes each Initialized event scroll at most once.
            _goods.View.Content.Initialized -= move;

            // The index is read again because the list can change while waiting for
            // initialization.
            int index = _goods.GetGoodIndex(_good.id);
            if (Settings.USE_LOG) UnityEngine.Debug.Log("CmdShopScrollToGood::move " + index + " " + _good.id);
            if (index != -1)
            {
                // The scroll target is one item before the good. Index 5 scrolls to 4, and index 0
                // stays 0.
                _goods.View.Content.ScrollToAnimated(index > 0 ? index - 1 : index);
            }
        }

        private void transitionComplete()
        {
            // A transition that ends in another state keeps the subscription, so a later move into
            // GOODS still scrolls.
            if (_stateMachine.ViewedState != "GOODS")
            {
                return;
            }

            _stateMachine.TransitionComplete.remove(transitionComplete);
            _stateMachine = null;

            scroll();
        }

        private void breakScrolling()
        {
            if (_goods != null && _goods.View != null && _goods.View.Content != null)
            {
                _goods.View.Content.Initialized -= move;
            }

            if (_stateMachine != null)
            {
                _stateMachine.TransitionComplete.remove(transitionComplete);
                _stateMachine = null;
            }
        }
    }
}
