/*
 * Facade over the payment commands. Each command method resolves a fresh command from the
 * injector, passes its arguments through Init and executes it at once, so callers never hold
 * command instances. ShowUI(ItemPoint) and ShowBaseUI carry the window logic. They open the
 * real-shop window with a state value, or the IAP alarm when the store is not active.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.storage.model;
using Brirerix.model.proxy;
using Brirerix.gui.controls.payment;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.pay
{
    public class PayCmds
    {
        [Inject] public IInjector Injector;
        [Inject] public UIDataUtils UIDataUtils;
        [Inject] public IUIRootManager UIRootManager;
        [Inject] public UIRootMngProxy UIProxy;
        [Inject] public PayProxy PayProxy;

        public PayCmds()
        {
        
        }

        public void LoadPayInfo(int payUid)
        {
            Injector.GetInstance<initApp.ComPaymentInfoLoad>().Init(payUid).execute();
        }

        public void Activate()
        {
            Injector.GetInstance<CmdPayActivate>().execute();
        }

        public void Init()
        {
            Injector.GetInstance<CmdInitPay>().execute();
        }
        
        public void GetAction(int paymentUid)
        {
            Injector.GetInstance<CmdPayGetAction>().Init(paymentUid).execute();
        }

        public void HandleAction(int paymentUid)
        {
            Injector.GetInstance<CmdPayHandleAction>().Init(paymentUid).execute();
        }
        
        public void StopAction(int paymentUid)
        {
            Injector.GetInstance<CmdPayStopAction>().Init(paymentUid).execute();
        }

        public void CheckUnprocessedPayment()
        {
            Injector.GetInstance<CmdPayCheckUnprocessedPayment>().execute();
        }

        public void ShowUI(int paymentId)
        {
            
        }

        public void ShowUI(string group)
        {
            
        }

        /// <summary>
        /// Coins open the shop with state 1 and diamonds with state 0; any other good opens
        /// nothing.
        /// </summary>
        public void ShowUI(ItemPoint good)
        {
            if (ResID.isCoins(good))
            {
                ShowBaseUI(1);
            }
            else if (ResID.isDiamonds(good))
            {
                ShowBaseUI(0);
            }   
                
        }

        public void ShowAlarmWindow()
        {
            Injector.GetInstance<CmdPayShowAlarm>().Init().execute(); 
        }

        public void ShowBaseUI(int state = 0)
        {
            // Nothing opens until payments are active.
            if (!PayProxy.IsActive)
            {
                return;
            }

            // Only state 0 needs IAP. For example, ShowBaseUI(0) with IapIsActive false shows the
            // alarm, while ShowBaseUI(1) opens the shop either way.
            if (state == 0 && !PayProxy.IapIsActive)
            {
                ShowAlarmWindow();
            }
            else
            {
                UiPaymentWindow win = UIProxy.GetOpenedMediator("RealShop") as UiPaymentWindow;
                // An open shop with a different state is closed and then reopened with the new
                // state. One with the same state is not closed, and Open is still called.
                if (win != null && win.Data != state)
                {
                    UIRootManager.Close("RealShop");
                }
                
                UIRootData uiRootData = UIDataUtils.PaymentWindowData();
                uiRootData.Data = state;
                UIRootManager.Open(uiRootData);
            }
        }

        public void ShowTransactionComplete(List<ItemPoint> items, int payTransactionState)
        {
            Injector.GetInstance<CmdShowTransactionComplete>().Init(items, payTransactionState).execute();
        }

        public void Buy(int paymentUid, int goodId, Vector3 flyMessageWorldUiPosition)
        {
            Injector.GetInstance<CmdPayBuy>().Init(paymentUid, goodId, flyMessageWorldUiPosition).execute();
        }
    }
}
