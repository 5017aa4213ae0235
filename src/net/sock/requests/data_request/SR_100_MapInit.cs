/*
 * Reads map data from the reply and, when one is present, a trailing last uid. It then dispatches
 * both through COMPLETE.
 */
using Glib.socket;
using Brirerix.locations;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_100_MapInit : SocketRequest_Adv
    {
        private MapData _map;

        private int _lastUid;

        public Promise<MapData, int> COMPLETE = new Promise<MapData, int>();

        public SR_100_MapInit() : base(100)
        {
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_map, _lastUid);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _map = MapData.fromBuffer(receiveBuffer);
            // The trailing int is optional. It is read only if at least four bytes remain after
            // the map; otherwise _lastUid keeps its default of 0.
            if (receiveBuffer.BytesAvailable >= 4)
            {
                _lastUid = receiveBuffer.ReadInt();
            }
        }
    }
}
