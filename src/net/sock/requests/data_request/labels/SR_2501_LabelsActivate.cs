/*
 * Sends request 2501 with no payload and delivers the single boolean of the reply through
 * COMPLETE. The boolean stays false until a reply is handled.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2501_LabelsActivate : SocketRequest_Adv
    {
        private bool _isActive;

        public SR_2501_LabelsActivate() : base(2501)
        {

        }
        
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_isActive);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            
            _isActive = receiveBuffer.ReadBoolean();
        }
        
        public Promise<bool> COMPLETE = new Promise<bool>();
    }
}
