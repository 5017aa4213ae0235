/*
 * Starts tracking a payment action. execute stores a new PayShopStateModel, stamped with the
 * current server time, in PayProxy.PayShopStateModels under the action's uid, replacing any
 * earlier entry with that uid. The action goes to PayCmds.HandleAction right away only when
 * payments are already active. Otherwise a one-time listener is added to the Activate promise.
 */
using Brirerix.net;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;

namespace Brirerix.controller.pay
{
    public class CmdPayGetAction : global::Glib.utils.commands.Command
    {
        
        [Mivotix.Di.Inject] public PayProxy PayProxy;
        [Mivotix.Di.Inject] public PaySignals PaySignals;
        [Mivotix.Di.Inject] public PayCmds PayCmds;
        [Mivotix.Di.Inject] public IServerTime ServerTime;
        
        public int Uid;
        
        public CmdPayGetAction()
        {
            
        }

        public override void execute()
        {
            base.execute();
            
            PayShopStateModel payShopStateModel = new PayShopStateModel();
            payShopStateModel.Uid = Uid;
            payShopStateModel.Timestamp = ServerTime.CurrentTime;
            
            PayProxy.PayShopStateModels[payShopStateModel.Uid] = payShopStateModel;
            
            if (PayProxy.IsActive)
            {
                PayCmds.HandleAction(Uid);
                payIsActivated();
            }
            else
            {
                PaySignals.Activate.addOnce(payIsActivated);
            }
        }

        private void payIsActivated()
        {

        }

        /// <summary>
        /// Sets the uid and returns this for Init(...).execute() chaining.
        /// </summary>
        public global::Glib.utils.commands.ICommand Init(int paymentUid)
        {
            Uid = paymentUid;
            return this;
        }
    }
}
