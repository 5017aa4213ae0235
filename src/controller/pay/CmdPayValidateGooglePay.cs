/*
 * Validates a store receipt with the server once the app has finished initialising, then applies
 * the result. execute only subscribes to INIT_APP_COMPLETE; the request is sent from that listener
 * and RequestComplete handles the reply. State 1 records the good as bought, unlocks it, confirms
 * the pending purchase and shows the transaction window. State 2 reports transaction state 4 and
 * confirms the pending purchase. Any other state reports 3 and only logs.
 */
using System;
using System.Collections.Generic;
using Brirerix.app;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using UnityEngine;

namespace Brirerix.controller.pay
{
    public class CmdPayValidateGooglePay : global::Glib.utils.commands.Command
    {
        [Mivotix.Di.Inject] public PayProxy PayProxy;
        [Mivotix.Di.Inject] public net.bridge.INetBridge_Payment Srv;
        [Mivotix.Di.Inject] public PaySignals PaySignals;
        [Mivotix.Di.Inject] public AppContext AppContext;
        [Mivotix.Di.Inject] public PayCmds PayCmds;
        [Mivotix.Di.Inject] public AppSignals signals;

        private PayShopStateModel _stateModel;

        private string _receiptJson;

        private int _paymentUid;
        private int _goodId;

        public int PaymentUid
        {
            get
            {
                return _paymentUid;
            }
        }

        public int GoodId
        {
            get
            {
                return _goodId;
            }
        }


        private PayGoodInfoGoogle _goodInfo;

        public CmdPayValidateGooglePay()
        {
            
        }

        public CmdPayValidateGooglePay Init(string aReceiptJson)
        {
            _receiptJson = aReceiptJson;
            return this;
        }

        public override void execute()
        {
            signals.INIT_APP_COMPLETE.addOnce(AppCompleteListener);
        }

        private void AppCompleteListener()
        {
            Debug.Log("Srv.ValidateAppPay call after AppComplete");
            Srv.ValidateAppPay(_receiptJson).addOnce(RequestComplete);
        }

        /// <summary>
        /// aStateId chooses the branch, and items is read only in the state 1 branch.
        /// </summary>
        private void RequestComplete(int aBoughtUid, int aStateId, List<ItemPoint> items)
        {
            if (aStateId==1)
            {
                Debug.Log("CmdPayValidateGooglePay.RequestComplete Call with - aBoughtUid=" + aBoughtUid + " aStateId=" + aStateId + " items.Count=" + items.Count);
                
                // The server replies with one combined bought uid. PayUtils splits it into the
                // payment uid and the good id, and BoughtUid below rebuilds the combined value for
                // ItemBought.
                _paymentUid = PayUtils.PayUidFromBoughtUid(aBoughtUid);
                _goodId = PayUtils.GoodIdFromUid(aBoughtUid);
            
                PaySignals.PaymentTransactionStateChanged.dispatch(PaymentUid, 2);
            
                Debug.Log("CmdPayValidateGooglePay.RequestComplete _paymentUid=" + _paymentUid + " _goodId=" + _goodId);
            
                // A missing state model only skips recording the purchase; the rest of the branch
                // still runs.
                _stateModel = PayProxy.GetPayShopStateModel(PaymentUid);

                if (_stateModel != null)
                {
                    // Each validated receipt adds one unit of the good.
                    _stateModel.AddBought(new PayBoughtItem()
                    {
                        GoodId = GoodId,
                        Count = 1
                    });
                    Debug.Log("CmdPayValidateGooglePay.RequestComplete _stateModel.Uid=" + _stateModel.Uid);
                }
            
                PaySignals.ItemBought.dispatch(PayUtils.BoughtUid(PaymentUid,GoodId));

                _goodInfo = PayProxy.GetPayShopInfo(_paymentUid,true).GetGood(_goodId,true) as PayGoodInfoGoogle;

                // A good that is not a PayGoodInfoGoogle stops the branch here, before the good is
                // unlocked or the purchase confirmed.
                if (_goodInfo==null)
                {
                    throw new ArgumentException("_goodInfo is not PayGoodInfoGoogle! PaymentUid=" + _paymentUid + " GoodId=" + _goodId);
                }
            
                PayProxy.UnlockGood(_goodInfo.GoogleId);
                AppContext.Purchaser.ConfirmPendigPurchase(_goodInfo.GoogleId);
                    
                // Passes the reply state, which is 1 here, so the window grants the items when it
                // closes.
                PayCmds.ShowTransactionComplete(items, aStateId);
            }
            else if (aStateId==2)
            {
                PaySignals.PaymentTransactionStateChanged.dispatch(PaymentUid, 4);
                AppContext.Purchaser.ConfirmPendigPurchase(_goodInfo.GoogleId);
            }
            else
            {
                PaySignals.PaymentTransactionStateChanged.dispatch(PaymentUid, 3);
                Debug.Log("CmdPayValidateGooglePay.RequestComplete aStateId=DECLINE");
            }
        }
    }
}
