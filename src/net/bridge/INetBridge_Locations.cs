/*
 * Location calls by id: opening a location yields an int-to-int map, and opening blocks yields a
 * StateModel list.
 */
using System.Collections.Generic;
using Brirerix.gameObjs;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Locations: INetBridge
    {
        Promise<Dictionary<int, int>> OpenLocation (int id);
        Promise<List<StateModel>>     OpenBlocks   (int id);
    }
}
