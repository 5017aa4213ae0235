/*
 * Sends code 3290 with a clan id as an int and a slot index as a single byte. It then reads a
 * boolean and, only when that is true, a request id, and COMPLETE receives both.
 */
using Glib.socket;
using Brirerix.net.requests.data_requests;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans {

    public class SR_3290_ClansHelpRequests_SetPartyRequest : SocketRequest_Adv {

        public Promise<bool, int> COMPLETE = new Promise<bool, int>();

        private bool _isAccess;
        /// <summary>
        /// Stays -1 when the reply is false, so a failed call dispatches (false, -1).
        /// </summary>
        private int _requestId = -1;

        public SR_3290_ClansHelpRequests_SetPartyRequest(int clanId, int slotIndex) : base(DataTypes.CLANS_HELP_REQUESTS_SET_PARTY_REQUEST) {
            _sendBuffer.WriteInt(clanId);
            _sendBuffer.WriteByte(slotIndex);
        }

        protected override void _handleComplete() {
            base._handleComplete();

            COMPLETE.dispatch(_isAccess, _requestId);
        }

        protected override void _handle(ByteArray receiveBuffer) {
            base._handle(receiveBuffer);

            _isAccess= receiveBuffer.ReadBoolean();

            if (_isAccess) {

                _requestId = receiveBuffer.ReadInt();

            }
            
        }
        
    }

}
