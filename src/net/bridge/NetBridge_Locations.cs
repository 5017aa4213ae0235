/*
 * Sends requests to open a location or a block group by id and returns each request's COMPLETE
 * promise. The reply is a map of int to int for a location and a list of StateModel for blocks.
 */
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.gameObjs;
using Brirerix.net.sock.requests.data_request;

namespace Brirerix.net.bridge
{
    public class NetBridge_Locations : NetBridge_Base, INetBridge_Locations
    {
        public Promise<Dictionary<int, int>> OpenLocation(int id)
        {
            var request = _request<SR_800_OpenLocation>(new SR_800_OpenLocation(id));
            return request.COMPLETE;
        }

        public Promise<List<StateModel>> OpenBlocks(int id)
        {
            var request = _request<SR_801_OpenBlocksGroup>(new SR_801_OpenBlocksGroup(id));
            return request.COMPLETE;
        }
    }
}
