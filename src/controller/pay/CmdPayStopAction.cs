/*
 * Ends a payment action. If PayProxy has a state model for the uid, it ends the sale behaviours,
 * removes the state model and dispatches StopAction. An unknown or already stopped uid does
 * nothing.
 */
using Brirerix.controller.saleBeh;
using Brirerix.model.proxy;

namespace Brirerix.controller.pay
{
    public class CmdPayStopAction : global::Glib.utils.commands.Command
    {
        
        [Mivotix.Di.Inject] public PayProxy PayProxy;
        [Mivotix.Di.Inject] public PaySignals PaySignals;
        [Mivotix.Di.Inject] public SaleBehaviorsManager SaleBehaviorsManager;

        public int Uid;

        public CmdPayStopAction()
        {
            
        }

        public global::Glib.utils.commands.ICommand Init(int uid)
        {
            Uid = uid;
            return this;
        }

        public override void execute()
        {
            base.execute();
            if (PayProxy.GetPayShopStateModel(Uid) == null)
            {
                return;
            }

            SaleBehaviorsManager.End(Uid);

            // Removing the model makes a second stop for the same uid return early.
            PayProxy.PayShopStateModels.Remove(Uid);
            
            PaySignals.StopAction.dispatch(Uid);
        }
    }
}
