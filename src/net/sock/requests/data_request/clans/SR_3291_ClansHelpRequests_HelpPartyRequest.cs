/*
 * Sends code 3291 with a request id. On a true reply it reads a hearts count and an award list,
 * then passes the flag, hearts and awards to COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using Brirerix.net.requests.data_requests;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans {

    public class SR_3291_ClansHelpRequests_HelpPartyRequest : SocketRequest_Adv {

        public Promise<bool, int, List<ItemPoint>> COMPLETE = new Promise<bool, int, List<ItemPoint>>();

        private bool _isAccess;
        private int _hearts;
        private List<ItemPoint> _awards;

        public SR_3291_ClansHelpRequests_HelpPartyRequest(int requestId) : base(DataTypes.CLANS_HELP_REQUESTS_HELP_PARTY_REQUEST) {
            _sendBuffer.WriteInt(requestId);
        }

        protected override void _handleComplete() {
            base._handleComplete();

            COMPLETE.dispatch(_isAccess, _hearts, _awards);
        }

        protected override void _handle(ByteArray receiveBuffer) {
            base._handle(receiveBuffer);

            _isAccess = receiveBuffer.ReadBoolean();

            if (_isAccess) {

                _hearts = receiveBuffer.ReadInt();
                // C# evaluates arguments left to right, so the one-byte award count is read before
                // fromBufferToList starts reading items. On a false reply _hearts stays 0 and
                // _awards stays null.
                _awards = ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);

            }
            
        }
        
    }

}
