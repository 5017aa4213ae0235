/*
 * Command that handles a click on a balancer, using injected dependencies. Init must run after
 * injection, because it reads LocationModule to find the current location's balancer object.
 * execute looks up the balancer model by its id and acts on its state: an order or an award opens
 * the balancer window on the tent view, and waiting for a new order toggles a skip popup whose
 * callback calls Cmds.Skip. Other states do nothing.
 */
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.controller.balancer;
using Brirerix.gui.controls.balancer;
using Brirerix.gui.controls.skip;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.locations;
using Brirerix.model.balancer;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class CmdBalancerClick : ICommand
    {
        [Inject]
        public BalancerProxy BalancerProxy;

        [Inject]
        public IBalancerCmds Cmds;
        
        [Inject]
        public UIDataUtils UIDataUtils;
        
        [Inject]
        public IUIRootManager ui;
        
        [Inject]
        public ILocationModule LocationModule;

        [Inject]
        public BalancerSignals BalancerSignals;

        private int _balancerGid;
        private BrirerixObjectModel _brirerixObjectModel;

        public CmdBalancerClick()
        {
        }

        public CmdBalancerClick Init(int balancerGid)
        {
            _balancerGid = balancerGid;
            // This may be null; the popup header below reads it through ?. for that reason.
            _brirerixObjectModel = LocationModule.Current.GetObjectByType(ModuleId.BALANCER.key);
            
            return this;
        }

        public void execute()
        {
            var balancerModel = BalancerProxy.Models[_balancerGid];
            if (balancerModel != null)
            {
                if(balancerModel.State == BalancerStates.InOrder)
                {
                    var data = UIDataUtils.BalancerWindowData();
                    data.Data = UIBalancerWindowMainState.Tent;
                    ui.Open(data);
                    // The flag is cleared and the signal sent only when the flag was set, so
                    // listeners hear of a real change only.
                    if (BalancerProxy.GetNewOrder)
                    {
                        BalancerProxy.GetNewOrder = false;
                        BalancerSignals.GetNewOrderFlagChanged.dispatch();
                    }

                }
                else if (balancerModel.State == BalancerStates.InAward)
                {
                    var data = UIDataUtils.BalancerWindowData();
                    data.Data = UIBalancerWindowMainState.Tent;
                    ui.Open(data);
                }
                else if (balancerModel.State == BalancerStates.RespWaitNewOrder)
                {
                    var data = UIDataUtils.SkipBalancerPopupData();
                    // The observer gives the popup the header, the object model and the balancer's
                    // SkipId.
                    var observer = new SkipPopupObserver
                    {
                        Header = _brirerixObjectModel?.Info.NameLink,
                        Model = _brirerixObjectModel,
                        SkipId = balancerModel.SkipId
                    };
                    // addOnce lets one popup trigger onSkip at most once.
                    observer.SkipCallback.addOnce(onSkip);
                    data.Data = observer;
                    ui.Toggle(data);
                }
            }
        }

        private void onSkip()
        {
            // Uses the id stored by Init, so Init must have run with the clicked balancer.
            Cmds.Skip(_balancerGid);
        }
    }
}
