/*
 * Server calls for plant objects, addressed by uid: seeding with a goodId, starting, boosting for
 * an ItemPoint cost, querying time and collecting drops.
 */
using System.Collections.Generic;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_GameObjectPlant : INetBridge
    {
        Promise Seed(int uid, int goodId);

        Promise<List<ItemPoint>> GetDrop(int uid);

        Promise<int, ItemPoint> Boost(int uid, ItemPoint cost);

        Promise<int> ActualTime(int uid);

        Promise<int, int> Start(int uid);
    }
}
