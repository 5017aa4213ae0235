/*
 * Sends a label type as a single byte and delivers the reply's boolean through COMPLETE. The
 * boolean stays false until a reply is handled.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2502_LabelControlActivate : SocketRequest_Adv
    {
        private bool _isActive;
        
        public SR_2502_LabelControlActivate(int labelType) : base(2502)
        {
            _sendBuffer.WriteByte(labelType);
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
