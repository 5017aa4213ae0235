/*
 * Fires when an item is processed, either for any item or only for items that match the groups of
 * the storage given as the first option.
 */
using Brirerix.comps;
using org.osflash.signals;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.objects;
using Brirerix.locations;
using Brirerix.modules;
using Brirerix.model.orders;
using Brirerix.modules.storage.model;
using Brirerix.model.proxy;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.provider;

namespace Brirerix.catalystEvent
{
    public class _CE_ProcessStorage : _CE_Base
    {
        [Inject]
        public modules.resource.ResourceSignals resourceSignals;
        [Inject]
        public IItemInfoProvider ItemInfoMng;
        [Inject]
        public StorageProxy StorageProxy;

        public _CE_ProcessStorage()
        {

        }

        int _storageId { get { return getParamInt("storageId"); } }

        public override void parse(string type, string[] array)
        {
            base.parse(type, array);

            // No option gives -1, and a non-numeric option makes int.Parse throw.
            setParam("storageId", (array != null && array.Length > 0) ? int.Parse(array[0]) : -1);

            resourceSignals.PROCESS_ITEM.add(_onProccessItem);
        }

        private void _onProccessItem(ItemPoint item)
        {
            ItemInfo itemInfo = ItemInfoMng.getInfo(item, true);
            // With -1 the || short-circuits, so no storage model is fetched. Otherwise the item's
            // info must pass HasSomeGroup against that storage model's groups.
            if (_storageId == -1 || itemInfo.HasSomeGroup(StorageProxy.GetModel(_storageId).groups))
            {
                _call();
            }
        }

        public override void destroy()
        {
            resourceSignals.PROCESS_ITEM.remove(_onProccessItem);
            base.destroy();
        }
    }
}
