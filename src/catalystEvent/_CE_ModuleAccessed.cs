/*
 * Fires when the module named by the first option, academy, orders or balancer, becomes available.
 * For orders and balancer it checks the current state during parse and fires at once if the module
 * is already active; otherwise it waits for the matching activation signal. Any other key, or no
 * key, subscribes to nothing, so the handler never fires.
 */
using Brirerix.comps;
using org.osflash.signals;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.objects;
using Brirerix.locations;
using Brirerix.modules;
using Brirerix.model.orders;
using Brirerix.controller.orders;
using Brirerix.controller.academy;
using Brirerix.items;
using Brirerix.modules.storage.model;
using Brirerix.model.items;
using Brirerix.model.provider;
using Brirerix.userData;
using Brirerix.model.proxy;
using Brirerix.model.balancer;

namespace Brirerix.catalystEvent
{
    public class _CE_ModuleAccessed : _CE_Base
    {
        [Inject]
        public AcademySignals AcademySignals;
        [Inject]
        public OrderSignals OrderSignals;
        [Inject]
        public OrdersProxy OrdersProxy;
        [Inject]
        public BalancerProvider BalancerProvider;
        [Inject]
        public BalancerSignals BalancerSignals;
        [Inject]
        public UserProxy UserProxy;

        public _CE_ModuleAccessed()
        {
        }

        string _moduleKey { get { return getParamString("moduleKey"); } }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);

            setParam("moduleKey", (array != null && array.Length > 0) ? array[0] : null);

            switch (_moduleKey)
            {
                case "academy":
                    {
                        // addOnce detaches the listener after the first activation, so this path
                        // fires at most once.
                        AcademySignals.Activated.addOnce(_onEvent);
                        break;
                    }
                case "orders":
                    {
                        if (OrdersProxy.HasAnyActiveSlot())
                        {
                            _onEvent();
                        }
                        else
                        {
                            // This is also one-shot, and any slot activation counts regardless of
                            // its module id.
                            OrderSignals.SLOT_ACTIVATED.addOnce(slotAcitvated);
                        }
                        break;
                    }
                case "balancer":
                    {
                        if (BalancerProvider.IsActive())
                        {
                            _onEvent();
                        }
                        else
                        {
                            // Unlike the other cases this stays subscribed, filtered to the
                            // current user's gid, so it can fire on each activation for that user.
                            BalancerSignals.Activated.add(balancerActivated);
                        }
                        break;
                    }
            }
        }

        private void balancerActivated(int gid)
        {
            if (gid == UserProxy.Gid)
            {
                _onEvent();
            }
        }

        private void slotAcitvated(int obj)
        {
            _onEvent();
        }

        private void _onEvent()
        {
            _call();
        }

        /// <summary>
        /// Removes all three listeners whatever the key, because the handler keeps no record of
        /// which one it added.
        /// </summary>
        public override void destroy()
        {
            BalancerSignals.Activated.remove(balancerActivated);
            OrderSignals.SLOT_ACTIVATED.remove(slotAcitvated);
            AcademySignals.Activated.remove(_onEvent);
            base.destroy();
        }
    }
}
