/*
 * Sends code 2202 with a hire index and reads one boolean, which it hands to COMPLETE.
 */
using Glib.socket;
using Brirerix.net.requests.data_requests;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.den {

    public class SR_2202_DenHire : SocketRequest_Adv {

        public Promise<bool> COMPLETE = new Promise<bool>();

        private bool _isAccess;

        public SR_2202_DenHire(int hireIndex) : base(DataTypes.DEN_HIRE) {
            // Written with WriteShort, the same width SR_2201_DenActivate uses when it reads its
            // hire id.
            _sendBuffer.WriteShort(hireIndex);
        }

        protected override void _handleComplete() {
            base._handleComplete();

            COMPLETE.dispatch(_isAccess);
        }

        protected override void _handle(ByteArray receiveBuffer) {
            base._handle(receiveBuffer);

            _isAccess = receiveBuffer.ReadBoolean();
        }
        
    }

}
