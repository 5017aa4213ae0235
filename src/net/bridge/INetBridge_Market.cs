/*
 * Market server calls: init, activation that yields slots, ToResp yielding an int and goods, a
 * time query, buying by slot id, skipping time for an ItemPoint cost, and opening a slot.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.market.data;
using Brirerix.modules.market.slots;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Market : INetBridge
    {
        Promise<MarketInitInfo>                    Init();
        Promise<bool, List<Slot_Base>>             Activate();
        Promise<int, List<MarketGoodInfo>>         ToResp();
        Promise<int>                               ActualTime();
        Promise<int, List<ItemPoint>>              BuyGood(int slotId);
        Promise<int, ItemPoint>                    SkipTime(ItemPoint cost);
        Promise<bool, MarketGoodInfo>              OpenSlot(int slotId);
    }
}
