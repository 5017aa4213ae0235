/*
 * Handles request 2510 and announces a gid together with a label object built from the rest of the
 * reply.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2510_LabelSetClb : SocketRequest_Callback
    {
        public Signal<int, LabelStateInfo_Base> COMPLETE = new Signal<int, LabelStateInfo_Base>();

        private LabelStateInfo_Base _label;
        private int _gid = -1;


        public SR_2510_LabelSetClb() : base(2510)
        {
            
        }
        
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_gid, _label);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            
            _gid = receiveBuffer.ReadInt();
            // After the gid int, LabelStateInfo_fct.inst.fromBuffer builds the label from the
            // bytes that remain. If no reply was handled, _label stays null and _gid stays -1.
            _label = LabelStateInfo_fct.inst.fromBuffer(receiveBuffer);
        }
    }
}
