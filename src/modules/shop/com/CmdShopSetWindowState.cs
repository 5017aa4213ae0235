/*
 * Writes a target state and tab into ShopWindowObserver. Both Init variants set the state to
 * "GOODS". Init finds the tab from the good through ShopProxy.GetTabByGood, while InitByTab takes
 * a tab id directly.
 */
using System;
using Glib.utils.commands;
using Brirerix.gui.controls.shop;
using Brirerix.model.proxy;
using Brirerix.model.proxy.shop;

namespace Brirerix.modules.shop.com
{
    public class CmdShopSetWindowState : ICommand
    {
        [Mivotix.Di.Inject]
        public ShopProxy ShopProxy;
        [Mivotix.Di.Inject]
        public ShopWindowObserver ShopWindowObserver;

        private String _currentState;
        private int _currentTab;

        public CmdShopSetWindowState()
        {
        }

        public CmdShopSetWindowState Init(GoodInfo good)
        {
            _currentState = "GOODS";
            _currentTab = ShopProxy.GetTabByGood(good.id).id;
            
            return this;
        }
        
        public CmdShopSetWindowState InitByTab(int tabId)
        {
            _currentState = "GOODS";
            _currentTab = tabId;
            
            return this;
        }
        
        /// <summary>
        /// Without a prior Init call, the values written here are null and 0.
        /// </summary>
        public void execute()
        {
            ShopWindowObserver.CurrentState = _currentState;
            ShopWindowObserver.CurrentTab = _currentTab;
        }
    }
}
