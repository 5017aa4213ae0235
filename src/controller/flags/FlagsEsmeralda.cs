/*
 * Flags the balancer object when a new order is available, when the order in progress can be
 * completed, or when an award is waiting; the award case uses a separate flag. Only the activation
 * signal is subscribed until BalancerProvider reports the balancer active. From then on, the
 * current user's balancer state decides which further signals are subscribed. Resource items are
 * listened to only in InOrder and award claims only in InAward, and each such event re-evaluates
 * the flag of the first registered object.
 */
using System.Linq;
using Brirerix.model.balancer;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Brirerix.objects;
using Brirerix.userData;
using Brirerix.gui.core;
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    public class FlagsEsmeralda : FlagsController
    {
        [Inject]
        public BalancerSignals BalancerSignals;

        [Inject]
        public BalancerProvider BalancerProvider;

        [Inject]
        public ResourceSignals ResourceSignals;

        [Inject]
        public model.proxy.BalancerProxy BalancerProxy;

        [Inject]
        public UserProxy UserProxy;

        /// <summary>
        /// Last seen balancer state. It starts at the enum default, so a first state equal to that
        /// default counts as unchanged and changes no subscriptions.
        /// </summary>
        private BalancerStates _state;

        protected override void init()
        {
            // Checked once at start because the balancer may already be active; the gid argument
            // is not read.
            activated(-1);
            BalancerSignals.Activated.add(activated);
        }

        private void activated(int gid)
        {
            if (BalancerProvider.IsActive())
            {
                // Unsubscribing makes activation one-time, so later Activated dispatches are
                // ignored.
                BalancerSignals.Activated.remove(activated);
                BalancerSignals.GetNewOrderFlagChanged.add(flagsChanged);
                BalancerSignals.StateChanged.add(stateChanged);
                updateState();
            }
        }

        private void stateChanged(int gid)
        {
            // State changes of other users are ignored.
            if (gid != UserProxy.Gid)
            {
                return;
            }

            updateState();
        }

        private void updateState()
        {
            if (BalancerProvider.IsActive())
            {
                var state = BalancerProvider.GetUserBalancer().State;
                if (state == _state)
                {
                    return;
                }

                _state = state;
                // The paired add and remove calls keep each handler subscribed only while its
                // state holds.
                if (_state == BalancerStates.InOrder)
                {
                    ResourceSignals.PROCESS_ITEM.add(onProcessItem);
                }
                else
                {
                    ResourceSignals.PROCESS_ITEM.remove(onProcessItem);
                }

                if (_state == BalancerStates.InAward)
                {
                    BalancerSignals.GetAward.add(getAward);
                }
                else
                {
                    BalancerSignals.GetAward.remove(getAward);
                }

                updateFlags();
            }
        }

        private void getAward(int gid, int boxAward)
        {
            if (gid != UserProxy.Gid)
            {
                return;
            }

            updateFlags();
        }

        private void onProcessItem(items.ItemPoint item)
        {
            updateFlags();
        }

        private void updateFlags()
        {
            if (esmeralda != null)
            {
                updateFlag(esmeralda);
            }
        }

        private void flagsChanged()
        {
            updateFlags();
        }

        /// <summary>
        /// First registered object, or null when none.
        /// </summary>
        private BrirerixObjectModel esmeralda => _mediators.Count > 0 ? _mediators.First().Key : null;

        protected override void updateFlag(BrirerixObjectModel model)
        {
            // A new order or a completable order takes priority over the award state; for example,
            // InAward with GetNewOrder true shows the default flag.
            if (BalancerProxy.GetNewOrder || (_state == BalancerStates.InOrder && BalancerProvider.CanComplete()))
            {
                addFlag(model);
            } else if (_state == BalancerStates.InAward)
            {
                addFlag(model, UIFlagData.FlagKeys.EsmeraldaAward);
            }
            else
            {
                removeFlag(model);
            }
        }

        /// <summary>
        /// The EsmeraldaAward key gets the award flag data; any other key gets the default data.
        /// </summary>
        protected override UIRootData initRootData(UIFlagData.FlagKeys key)
        {
            if (key == UIFlagData.FlagKeys.EsmeraldaAward)
            {
                return UIDataUtils.EsmeraldaAwardFlagData();
            }
            return UIDataUtils.EsmeraldaFlagData();
        }
    }
}
