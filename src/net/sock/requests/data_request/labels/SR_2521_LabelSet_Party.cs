/*
 * Sends only a slot index as a byte and delivers the label id int from the reply. The label id is
 * -1 if no reply was handled.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2521_LabelSet_Party : SocketRequest_Adv
    {
        public Promise<int> COMPLETE = new Promise<int>();

        private int _labelId = -1;

        public SR_2521_LabelSet_Party(int slotIndex) : 
            base(2521)
        {
            _sendBuffer.WriteByte(slotIndex);
        }


        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_labelId);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _labelId = receiveBuffer.ReadInt();
        }
    }
}
