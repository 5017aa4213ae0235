/*
 * Binds a sale behavior to a payment uid and its info. _init looks up the shop state model and
 * shop info for that uid from the injected PayProxy. Until _init runs, PaymentStateModel and
 * PaymentShopInfo stay null. The payment uid and info are fixed in the constructor and cannot
 * change.
 */
using Glib.behavior;
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Brirerix.model.saleBeh;
using Brirerix.objects;
using Brirerix.items;
using Brirerix.modules.storage.model;
using Mivotix.Di;

namespace Brirerix.controller.saleBeh {
    public class SaleBehaviorBase : Behavior {
        private readonly SaleBehInfoBase _info;

        private readonly int _paymentUid;
        
        [Inject] public PayProxy PayProxy;
        
        private PayShopStateModel _paymentStateModel;
        private PayShopInfo _paymentShopInfo;
        
        public SaleBehInfoBase Info {
            get {return _info;}
        }
        
        public int PaymentUid {
            get { return _paymentUid; }
        }

        public PayShopStateModel PaymentStateModel {
            get {return _paymentStateModel;}
        }
        
        public PayShopInfo PaymentShopInfo {
            get {return _paymentShopInfo;}
        }
        
        public SaleBehaviorBase(int paymentUid, SaleBehInfoBase info) {
            _info = info;
            _paymentUid = paymentUid;
        }

        protected override void _init() {
            base._init();
            // PayProxy is injected, so these lookups must stay in _init and not move to the
            // constructor.
            _paymentStateModel = PayProxy.GetPayShopStateModel(_paymentUid, true);
            _paymentShopInfo = PayProxy.GetPayShopInfo(_paymentUid, true);
        }
    }
}
