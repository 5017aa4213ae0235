/*
 * Opens a blocks group by its short id and delivers the StateModel objects listed in the reply.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.gameObjs;
using System.Collections.Generic;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_801_OpenBlocksGroup : SocketRequest_Adv
    {
        public Promise<List<StateModel>> COMPLETE = new Promise<List<StateModel>>();

        private List<StateModel> _objects = new List<StateModel>();

        public SR_801_OpenBlocksGroup(int id) : base(801)
        {
            _sendBuffer.WriteShort(id);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_objects);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            // A short count comes before the objects, and StateModel.fromBuffer reads each one. A
            // count of zero or less delivers the empty list created with the instance.
            int count = receiveBuffer.ReadShort();
            for (; count > 0; --count)
                _objects.Add(StateModel.fromBuffer(receiveBuffer));
        }
    }
}
