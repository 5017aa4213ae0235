/*
 * Shows a flag on the academy object while AcademyProxyProvider reports that something can be
 * upgraded. The cached result is recomputed on every processed resource item, and the flag is
 * refreshed only when that result changes.
 */
using System.Linq;
using Brirerix.gui.core;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    public class FlagsAcademy : FlagsController
    {
        [Inject]
        public AcademyProxyProvider AcademyProxyProvider;

        [Inject]
        public ResourceSignals ResourceSignals;

        /// <summary>
        /// Last result of CanUpgradeSomething; comparing against it avoids refreshing the flag on
        /// every item.
        /// </summary>
        private bool _canUpgrade;

        protected override void init()
        {
            _canUpgrade = AcademyProxyProvider.CanUpgradeSomething();
            ResourceSignals.PROCESS_ITEM.add(onProcessItem);
        }

        private void onProcessItem(items.ItemPoint item)
        {
            var upgrade = AcademyProxyProvider.CanUpgradeSomething();
            if (upgrade != _canUpgrade)
            {
                _canUpgrade = upgrade;
                if (_objectModel != null)
                {
                    updateFlag(_objectModel);
                }
            }
        }

        /// <summary>
        /// First key of _mediators, or null when none is registered; only this object is refreshed
        /// when items change.
        /// </summary>
        private objects.BrirerixObjectModel _objectModel => _mediators.Count > 0 ? _mediators.First().Key : null;

        protected override void updateFlag(objects.BrirerixObjectModel model)
        {
            if (_canUpgrade)
            {
                addFlag(model);
            }
            else
            {
                removeFlag(model);
            }
        }

        protected override UIRootData initRootData(UIFlagData.FlagKeys key)
        {
            return UIDataUtils.AcademyFlagData();
        }
    }
}
