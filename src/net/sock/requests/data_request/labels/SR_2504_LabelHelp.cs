/*
 * Sends a gid and a label id as ints and delivers the state byte from the reply.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2504_LabelHelp : SocketRequest_Adv
    {
        public Promise<int> COMPLETE = new Promise<int>();

        /// <summary>
        /// Starts at -1, and COMPLETE delivers -1 if no reply was handled.
        /// </summary>
        private int _state = -1;

        public SR_2504_LabelHelp(int gid, int labelId) : 
            base(2504)
        {
            _sendBuffer.WriteInt(gid);
            _sendBuffer.WriteInt(labelId);
        }
        

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_state);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _state = receiveBuffer.ReadByte();
        }
    }
}
