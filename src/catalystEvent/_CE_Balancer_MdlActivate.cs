/*
 * Fires when the current user's balancer becomes active. It subscribes only if, at parse time, the
 * user has a balancer model that is not yet active; otherwise it never fires.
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
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Brirerix.model.balancer;
using Brirerix.userData;

namespace Brirerix.catalystEvent
{
    public class _CE_Balancer_MdlActivate : _CE_Base
    {
        [Inject]
        public BalancerProxy BalancerProxy;
        [Inject]
        public BalancerSignals BalancerSignals;
        [Inject]
        public UserProxy UserProxy;

        public _CE_Balancer_MdlActivate()
        {
        }

        int _moduleId { get { return getParamInt("moduleId"); } }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);

            // The module id comes from the first option, or -1 when none is given.
            setParam("moduleId", _getParam_int(array));
            _init();
        }

        private void _init()
        {
            // Looks up the model by the current user's gid. A null model, or one that is already
            // active, leaves the handler unsubscribed.
            var balance = BalancerProxy.Models[UserProxy.Gid];
            if (balance == null || balance.IsActive)
            {
                return;
            }
            BalancerSignals.Activated.add(_onEvent);
        }

        /// <summary>
        /// Activation signals for other gids are ignored.
        /// </summary>
        private void _onEvent(int gid)
        {
            if (gid == UserProxy.Gid)
            {
                _call();
            }
        }

        /// <summary>
        /// The removal runs whether or not _init subscribed.
        /// </summary>
        public override void destroy()
        {
            BalancerSignals.Activated.remove(_onEvent);
            base.destroy();
        }

    }
}
