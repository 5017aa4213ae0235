/*
 * Craft server calls addressed by uid: adding a recipe task, starting, skipping for a cost,
 * ending, claiming an award by recipe uid, and buying a slot, which returns no reply.
 */
using Brirerix.items;
using org.osflash.signals;
using System.Collections.Generic;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Craft : INetBridge
    {
        Promise<int, int> AddTask            (int uid, int recipeId);
        Promise<int    > Start               (int uid);
        Promise<int, ItemPoint> Skip         (int uid, ItemPoint cost);
        Promise<int    > End                 (int uid);
        Promise<List<ItemPoint>> GetAward    (int uid, int recipeUid);
        void                     BuySlot     (int uid);
    }
}
