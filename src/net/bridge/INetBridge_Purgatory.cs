/*
 * Purgatory calls: Init yields items, and GetObj sends an item with a position and a flip flag,
 * then yields an int.
 */
using System.Collections.Generic;
using Brirerix.modules.purgatory.model;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Purgatory : INetBridge
    {
        Promise<List<PurgatoryItem>> Init();
        Promise<int>                 GetObj(PurgatoryItem item, int position, bool isFlipped);
    }
}
