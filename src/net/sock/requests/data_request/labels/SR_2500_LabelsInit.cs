/*
 * Requests the labels state with an empty payload. LabelsStateInfo.fromBuffer parses the whole
 * reply into a new instance, which COMPLETE delivers; it stays null if no reply was handled.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2500_LabelsInit : SocketRequest_Adv
    {
        private LabelsStateInfo _info;
        
        public SR_2500_LabelsInit() : base(2500)
        {
            
        }
        
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_info);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            
            _info = new LabelsStateInfo();
            _info.fromBuffer(receiveBuffer);
        }
        
        public Promise<LabelsStateInfo> COMPLETE = new Promise<LabelsStateInfo>();
    }
}
