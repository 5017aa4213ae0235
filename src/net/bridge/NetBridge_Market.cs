/*
 * Wraps market actions as requests made through the inherited _request, each returning the
 * request's COMPLETE promise, whose type arguments match the method's return type. Most methods
 * take no arguments; BuyGood and OpenSlot take a slot id and SkipTime takes a cost. No state is
 * kept here between calls.
 */
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.items;
using Brirerix.modules.market.slots;
using Brirerix.modules.market.data;
using Brirerix.net.sock.requests.data_request;

namespace Brirerix.net.bridge
{
    public class NetBridge_Market : NetBridge_Base, INetBridge_Market
    {
        public Promise<MarketInitInfo> Init()
        {
            var request = _request<SR_1800_MarketInit>(new SR_1800_MarketInit());
            return request.COMPLETE;
        }

        public Promise<bool, List<Slot_Base>> Activate()
        {
            var request = _request<SR_1801_MarketActivate>(new SR_1801_MarketActivate());
            return request.COMPLETE;
        }

        public Promise<int, List<MarketGoodInfo>> ToResp()
        {
            var request = _request<SR_1802_MarketToResp>(new SR_1802_MarketToResp());
            return request.COMPLETE;
        }

        public Promise<int> ActualTime()
        {
            var request = _request<SR_1803_MarketActualTime>(new SR_1803_MarketActualTime());
            return request.COMPLETE;
        }

        public Promise<int, ItemPoint> SkipTime(ItemPoint cost)
        {
            // The cost is forwarded in the request, and the reply pairs an int with an ItemPoint.
            var request = _request<SR_1804_MarketSkipTime>(new SR_1804_MarketSkipTime(cost));
            return request.COMPLETE;
        }

        public Promise<int, List<ItemPoint>> BuyGood(int slotId)
        {
            // Buying by slot id returns an int with a list of ItemPoint.
            var request = _request<SR_1805_MarketBuyGood>(new SR_1805_MarketBuyGood(slotId));
            return request.COMPLETE;
        }

        public Promise<bool, MarketGoodInfo> OpenSlot(int slotId)
        {
            // OpenSlot builds SR_1806_MarketOpenSlot1, and the reply pairs a bool with a
            // MarketGoodInfo.
            var request = _request<SR_1806_MarketOpenSlot1>(new SR_1806_MarketOpenSlot1(slotId));
            return request.COMPLETE;
        }
    }
}
