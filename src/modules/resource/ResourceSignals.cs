using org.osflash.signals;
using Brirerix.items;

namespace Brirerix.modules.resource {
    /// <summary>
    /// Список обновлений ресурсов. 
    /// </summary>
    public class ResourceSignals {
        /// <summary>
        /// Полное количество ресурса (после операций со склада, дропов и прочего)
        /// </summary>
        public Signal<ItemPoint> PROCESS_ITEM = new Signal<ItemPoint>();

        /// <summary>
        /// Type, id and signed change applied to the view store.
        /// </summary>
        public Signal<int, int, int> PROCESS_ITEM_VIEW_DELTA = new Signal<int, int, int>();

        /// <summary>
        /// The signed change applied to the real store, after clipping.
        /// </summary>
        public Signal<ItemPoint> PROCESS_ITEM_DELTA = new Signal<ItemPoint>();

        public Signal INITIATE_BUY_ITEMS = new Signal();
        public Signal CANCEL_BUY_ITEMS = new Signal();


        public Promise RESOURCE_RECEIVED = new Promise();
    }
}
