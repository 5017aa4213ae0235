/*
 * Loads markers through a request whose COMPLETE promise yields a list of Marker. Update and
 * Remove pass the whole Marker object to _send and return nothing, so their outcome is not
 * reported back through this bridge.
 */
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.modules.markers;
using Brirerix.net.sock.requests.data_request;

namespace Brirerix.net.bridge
{
    public class NetBridge_Markers : NetBridge_Base, INetBridge_Markers
    {
        public Promise<List<Marker>> Init()
        {
            var request = _request<SR_1300_MarkersInit>(new SR_1300_MarkersInit());
            return request.COMPLETE;
        }

        public void Update(Marker marker)
        {
            _send(new SR_1301_MarkersUpdate(marker));
        }

        public void Remove(Marker marker)
        {
            _send(new SR_1302_MarkersRemove(marker));
        }
    }
}
