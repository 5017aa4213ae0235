/*
 * Begins a store purchase for one good. It resolves the good from the payment's shop info and
 * requires it to be a PayGoodInfoGoogle, otherwise it throws. It then locks the good in PayProxy
 * and asks the purchaser to buy its GoogleId as a consumable. Init returns nothing, so it is
 * called on its own before execute.
 */
using System;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Mivotix.Di;

namespace Brirerix.controller.pay
{
    class CmdPayInitBuyGoogleApps : global::Glib.utils.commands.Command
    {
        
        [Mivotix.Di.Inject] public PayProxy PayProxy;
        [Mivotix.Di.Inject] public AppContext AppContext;

        private int _paymentUid;
        private int _goodId;
        
        private PayGoodInfoGoogle _goodInfo;
        
        public CmdPayInitBuyGoogleApps()
        {
            
        }

        public override void execute()
        {
            base.execute();

            _goodInfo = PayProxy.GetPayShopInfo(_paymentUid,true).GetGood(_goodId,true) as PayGoodInfoGoogle;
            if (_goodInfo==null)
            {
                throw new ArgumentException("_goodInfo is not PayGoodInfoGoogle! PaymentUid=" + _paymentUid + " GoodId=" + _goodId);
            }
            
            PayProxy.LockGood(_goodInfo);
            AppContext.Purchaser.BuyConsumable(_goodInfo.GoogleId);
        }

        public void Init(int paymentUid, int goodId)
        {
            _paymentUid = paymentUid;
            _goodId = goodId;
        }
    }
}
