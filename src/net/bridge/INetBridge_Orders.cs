/*
 * Order server calls, most addressed by moduleId. Init yields per-id order state together with an
 * IAccessableInfo and an int. The remaining calls cover activation, control activation per module,
 * getting, completing and declining orders, time queries, skipping for an ItemPoint cost and
 * collecting awards.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.orders;
using Brirerix.modules;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Orders : INetBridge
    {
        Promise<Dictionary<int, OrderStateModel>, IAccessableInfo, int> Init();
        Promise<bool>                                                   Activate();
        Promise<bool>                                                   ControlActivate(int moduleId);
        Promise<OrderModel>                                             GetOrder(int moduleId);
        /// <summary>
        /// CompleteOrder returns the plain Promise type, not a typed one.
        /// </summary>
        Promise                                                         CompleteOrder(int moduleId);
        Promise<int, int>                                               DeclineOrder(int moduleId);
        Promise<int>                                                    ActualTime(int moduleId);
        Promise<int, ItemPoint>                                         SkipTime(int moduleId, ItemPoint cost);
        Promise<List<ItemPoint>>                                        GetAwards(int moduleId);
    }
}
