/*
 * Server calls for animal objects: buying by farmUid, then feeding, boosting for an ItemPoint
 * cost, collecting drops and querying time by the object's uid.
 */
using System.Collections.Generic;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_GameObjectAnimal : INetBridge
    {
        Promise<int>                  Buy         (int farmUid);
        Promise<int, int, int>        Feed        (int uid);
        Promise<int, ItemPoint>       Boost       (int uid, ItemPoint cost);
        Promise<List<ItemPoint>>      GetDrop     (int uid);
        Promise<int>                  ActualTime  (int uid);
    }
}
