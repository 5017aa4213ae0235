/*
 * A single trash call: Interact by uid, which yields a list of items.
 */
using System.Collections.Generic;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_GameObjectTrash : INetBridge
    {
        Promise<List<ItemPoint>> Interact(int uid);
    }
}
