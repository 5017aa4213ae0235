/*
 * Clamps an item's count in place before it is added to the given store, and does so only for type
 * 0 items. For id 0 the count is first passed through LevelsProxy.CheckXPBorder, together with the
 * current store count and the current and next level. Then, if the id has a limit and the store
 * count plus the item count would go over it, the count is cut to whatever room is left.
 */
using Glib.utils.commands;
using Brirerix.confs.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.provider;
using Mivotix.Di;

namespace Brirerix.modules.resource.cmds {
    /// <summary>
    /// Для примера:
    /// Обрубает количество ресурсов в тах
    /// </summary>
    public class CmdApplyCountRestriction : ICommand {
        [Inject] public LevelsProxy LevelsProxy;
        [Inject] public IItemInfoProvider ItemInfoProvider;

        private ItemPoint _itemPoint;
        private ResourceStore _resourceStore;

        public void execute() {
            // A null item or any type other than 0 is left unchanged.
            if (_itemPoint == null || _itemPoint.type != 0) return;

            if (_itemPoint.id == 0) {
                _itemPoint.count = LevelsProxy.CheckXPBorder(_resourceStore.GetCount(_itemPoint), _itemPoint.count, LevelsProxy.Level,
                    LevelsProxy.Level + 1);
            }
            
            var limitInfo = ItemInfoProvider.getResLimitInfo(_itemPoint.id);
            var currentStoreCount = _resourceStore.GetCount(_itemPoint);
            if (limitInfo != null && limitInfo.limit < currentStoreCount + _itemPoint.count) {
                // Example: limit 50, store 45, incoming 10 gives 50 < 55, so the count becomes 5.
                _itemPoint.count = limitInfo.limit - currentStoreCount;
            }
        }

        /// <summary>
        /// Must be called before execute. The target is not copied, so the caller's item holds the
        /// clamped count afterwards.
        /// </summary>
        public CmdApplyCountRestriction Init(ItemPoint target, ResourceStore store) {
            _resourceStore = store;
            _itemPoint = target;
            return this;
        }
    }
}
