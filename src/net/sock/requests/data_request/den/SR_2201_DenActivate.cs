/*
 * Sends code 2201 with no arguments, reads a boolean and then a short widened to int as the hire
 * id, and passes both to COMPLETE.
 */
using Glib.socket;
using Brirerix.modules.den.data;
using Brirerix.net.requests.data_requests;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.den {

    public class SR_2201_DenActivate : SocketRequest_Adv {

        public Promise<bool, int> COMPLETE = new Promise<bool, int>();

        private bool _isActive;
        private int _hireId;

        public SR_2201_DenActivate() : base(DataTypes.DEN_ACTIVATE) {}

        protected override void _handleComplete() {
            base._handleComplete();

            COMPLETE.dispatch(_isActive, _hireId);
        }

        protected override void _handle(ByteArray receiveBuffer) {
            base._handle(receiveBuffer);

            _isActive = receiveBuffer.ReadBoolean();
            // Unlike the clan requests, the id is read whether or not the flag is true.
            _hireId = (int) receiveBuffer.ReadShort();
        }
        
    }

}
