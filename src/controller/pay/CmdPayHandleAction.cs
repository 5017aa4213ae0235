/*
 * Starts a payment action once its shop info is available. For a uid known to PayProxy, it either
 * starts right away or subscribes to PayInfoLoaded, asks PayCmds to load the info and starts when
 * its uid arrives. An unknown uid is only logged. Starting dispatches StartAction and passes the
 * shop info to SaleBehaviorsManager.
 */
using Brirerix.controller.saleBeh;
using Brirerix.logSystem;
using Brirerix.model.proxy;

namespace Brirerix.controller.pay
{
    public class CmdPayHandleAction : global::Glib.utils.commands.Command
    {
        
        [Mivotix.Di.Inject] public PayProxy PayProxy;
        [Mivotix.Di.Inject] public PayCmds PayCmds;
        [Mivotix.Di.Inject] public PaySignals PaySignals;
        [Mivotix.Di.Inject] public SaleBehaviorsManager SaleBehaviorsManager;
        [Mivotix.Di.Inject] public LogFacade LogFacade;

        public int Uid;

        public CmdPayHandleAction()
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
            
            if (PayProxy.ContainsPayKey(Uid))
            {
                if (PayProxy.GetPayShopInfo(Uid, false) != null)
                {
                    startHandle();
                }
                else
                {
                    // Subscribe before requesting the load, so a reply raised during LoadPayInfo
                    // is not missed.
                    PaySignals.PayInfoLoaded.add(onPayInfoLoaded);
                    PayCmds.LoadPayInfo(Uid);
                }
            }
            else
            {
                LogFacade.AppLog(1500, string.Format("uid={0}",Uid));
            }
        }
        
        private void onPayInfoLoaded(int uid)
        {
            // The signal is shared by all loads, so replies for other uids are ignored and the
            // listener stays subscribed until its own uid arrives.
            if (uid!=Uid)
            {
                return;
            }
            
            PaySignals.PayInfoLoaded.remove(onPayInfoLoaded);
            startHandle();
        }

        private void startHandle()
        {
            PaySignals.StartAction.dispatch(Uid);

            var info = PayProxy.GetPayShopInfo(Uid,true);
            
            SaleBehaviorsManager.Start(info);
        }
    }
}
