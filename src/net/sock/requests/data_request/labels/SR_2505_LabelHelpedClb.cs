/*
 * Handles request 2505 and announces, through a Signal, the gid and the label id read from it,
 * both ints, in that order.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2505_LabelHelpedClb : SocketRequest_Callback
    {
        public Signal<int, int> COMPLETE = new Signal<int, int>();
        
        /// <summary>
        /// Both fields start at -1 and keep that value in the dispatch if no reply was handled.
        /// </summary>
        private int _gid = -1;
        private int _labelId = -1;

        public SR_2505_LabelHelpedClb() : base(2505)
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
