/*
 * Server calls for Resp objects, addressed by uid: starting, handling (which yields items),
 * boosting for an ItemPoint cost and querying time.
 */
using System.Collections.Generic;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_GameObjectResp : INetBridge
    {
        Promise<List<ItemPoint>>       Handle           (int uid);
        Promise<int, ItemPoint>        Boost            (int uid, ItemPoint cost);
        Promise<int>                   ActualTime       (int uid);
        Promise<int>                   Start            (int uid);
    }
}
