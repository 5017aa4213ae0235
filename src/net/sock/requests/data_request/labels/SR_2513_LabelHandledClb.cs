/*
 * Handles request 2513 and announces three ints read in order: owner gid, label id, helper gid.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2513_LabelHandledClb : SocketRequest_Callback
    {
        public Signal<int, int, int> COMPLETE = new Signal<int, int, int>();

        private int _gidOwner = -1;
        private int _labelId = -1;
        private int _gidHelper = -1;

        public SR_2513_LabelHandledClb() : base(2513)
        {
            
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            // The dispatch order matches the read order, and each value stays -1 if no reply was
            // handled.
            COMPLETE.dispatch(_gidOwner, _labelId, _gidHelper);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            _gidOwner = receiveBuffer.ReadInt();
            _labelId = receiveBuffer.ReadInt();
            _gidHelper = receiveBuffer.ReadInt();
        }
    }
}
