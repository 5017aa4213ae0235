/*
 * Handles request 2512, which has the same layout as 2511: a gid int then a label id int,
 * announced through a Signal. Both stay -1 if no reply was handled.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2512_LabelRemoveClb : SocketRequest_Callback
    {
        public Signal<int, int> COMPLETE = new Signal<int, int>();

        private int _gid = -1;
        private int _labelId = -1;

        public SR_2512_LabelRemoveClb() : base(2512)
        {
            
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_gid, _labelId);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            _gid = receiveBuffer.ReadInt();
            _labelId = receiveBuffer.ReadInt();
        }
    }
}
