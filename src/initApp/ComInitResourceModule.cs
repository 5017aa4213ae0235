/*
 * Asks the server for the player's starting level, resource counts and usable items, then fills
 * the local models and announces that resources arrived. execute subscribes once to the reply.
 * _init writes the level, copies each resource into both stores and hands the usables to the
 * usable manager. It then dispatches RESOURCE_RECEIVED and only after that completes.
 */
using Glib.commands;
using Brirerix.comps;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.initApp
{
    public class ComInitResourceModule : ProgressCommand
    {
        // DI
        [Inject]
        public INetBridge_Utils NetBridgeUtils;
        [Inject]
        public ResourceProxy ResourceProxy;

        [Inject]
        public IUsableManager UsableManager;

        [Inject]
        public LevelsProxy LevelsProxy;

        [Inject]
        public SignalMng signals;
        [Inject]
        public ResourceSignals resourceSignals;
        public ComInitResourceModule()
        {
        }

        public override void execute()
        {
            base.execute();
            NetBridgeUtils.ResourceInit().addOnce(_init);
        }

        private void _init(int level, List<ItemPoint> resources, List<ItemPoint> useable)
        {
            // The current level and the waiting level start out equal, for example 12 and 12.
            LevelsProxy.Level = level;
            LevelsProxy.WaitingLevel = level;

            _acceptInitItems(resources);
            UsableManager.init(useable);

            // This fires after both stores are filled, so listeners read counts that are already
            // set.
            resourceSignals.RESOURCE_RECEIVED.dispatch();

            _execute_complete();
        }

        private void _acceptInitItems(List<ItemPoint> resources)
        {
            // A null or empty list leaves the stores untouched, but the usable list is still
            // passed on.
            if (resources == null || resources.Count == 0)
            {
                return;
            }

            for (int i = 0; i < resources.Count; i++)
            {
                ItemPoint item = resources[i];
                // Each item is written to both stores, so the real count and the displayed count
                // start out the same.
                ResourceProxy.RealStore.SetCount(item);
                ResourceProxy.ViewStore.SetCount(item);
            }
        }
    }
}
