/*
 * Flags the order desk when some order is ready to complete or OrdersProxy reports a newly
 * received order. Readiness is cached and recomputed after order receipts, declines and processed
 * resource items, and the flag is refreshed only when readiness flips. The new-order flag signal
 * refreshes the flag every time. Only the first registered object is treated as the desk.
 */
using System.Linq;
using Brirerix.controller.orders;
using Brirerix.model.orders;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.objects;
using Brirerix.gui.core;
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    public class FlagsOrder : FlagsController
    {
        [Inject]
        public OrderSignals OrderSignals;

        [Inject]
        public ResourceSignals ResourceSignals;

        [Inject]
        public OrdersDataProvider OrdersDataProvider;

        [Inject]
        public OrdersProxy OrdersProxy;

        private bool _canCompleteOrder;

        protected override void init()
        {
            // Initial readiness is taken before any signal is subscribed, so later changes compare
            // against it.
            _canCompleteOrder = OrdersDataProvider.GetOrderReadyToComplete() != null;
            OrderSignals.NewOrderFlagChanged.add(flagChanged);
            OrderSignals.RECEIVED_NEW_ORDER.add(receivedOrder);
            OrderSignals.DECLINED.add(declinedOrder);
            ResourceSignals.PROCESS_ITEM.add(onProcessItem);
        }

        private void declinedOrder(int arg1, OrderModel arg2)
        {
            updateToComplete();
        }

        private void receivedOrder(int arg1, int arg2)
        {
            updateToComplete();
        }

        private void onProcessItem(items.ItemPoint obj)
        {
            updateToComplete();
        }

        private void updateToComplete()
        {
            // For example, if the cache is false and an order is now ready, the cache becomes true
            // and the desk flag is added; if readiness is still false, nothing happens.
            var tmp = OrdersDataProvider.GetOrderReadyToComplete() != null;
            if (_canCompleteOrder != tmp)
            {
                _canCompleteOrder = tmp;
                if (desk != null)
                {
                    updateFlag(desk);
                }
            }
        }
        
        /// <summary>
        /// Refreshes without a change check, since NewOrderGetted is not cached here.
        /// </summary>
        private void flagChanged()
        {
            if (desk != null)
            {
                updateFlag(desk);
            }
        }

        /// <summary>
        /// First registered object, or null when none.
        /// </summary>
        private BrirerixObjectModel desk => _mediators.Count > 0 ? _mediators.First().Key : null;

        protected override void updateFlag(BrirerixObjectModel model)
        {
            if (_canCompleteOrder || OrdersProxy.NewOrderGetted)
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
            return UIDataUtils.OrderFlagData();
        }
    }
}
