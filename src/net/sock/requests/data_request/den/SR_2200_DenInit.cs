/*
 * Sends code 2200 with no arguments and lets DenInitInfo.fromBuffer parse the whole reply.
 * COMPLETE receives that object, or null if _handle never ran.
 */
using Glib.socket;
using Brirerix.modules.den.data;
using Brirerix.net.requests.data_requests;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.den {

    public class SR_2200_DenInit : SocketRequest_Adv {

        public Promise<DenInitInfo> COMPLETE = new Promise<DenInitInfo>();

        private DenInitInfo _info;

        public SR_2200_DenInit() : base(DataTypes.DEN_INIT) {}

        protected override void _handleComplete() {
            base._handleComplete();

            COMPLETE.dispatch(_info);
        }

        protected override void _handle(ByteArray receiveBuffer) {
            base._handle(receiveBuffer);

            _info = new DenInitInfo();
            _info.fromBuffer(receiveBuffer);
        }
        
    }

}
