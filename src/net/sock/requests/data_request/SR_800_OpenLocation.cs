/*
 * Opens a location by its short id and collects the reply into a map from position id to room id,
 * which COMPLETE delivers.
 */
using Glib.socket;
using org.osflash.signals;
using System.Collections.Generic;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_800_OpenLocation : SocketRequest_Adv
    {
        public Promise<Dictionary<int, int>> COMPLETE = new Promise<Dictionary<int, int>>();

        private Dictionary<int, int> _list = new Dictionary<int, int>();

        public SR_800_OpenLocation(int id) : base(800)
        {
            _sendBuffer.WriteShort(id);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_list);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            int count = receiveBuffer.ReadShort();
            for(; count > 0; --count)
            {
                int posId = receiveBuffer.ReadInt();
                int roomId = receiveBuffer.ReadInt();

                // Assigning through the indexer instead of Add means a repeated position id keeps
                // its last room id instead of throwing. For example, pairs (5,10) and then (5,12)
                // leave 5 mapped to 12.
                _list[posId] = roomId;
            }
        }
    }
}
