/*
 * Sends code 3292 with a request id. It reads a boolean and, only if that is true, an award list,
 * and hands both to COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using Brirerix.net.requests.data_requests;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans {

    public class SR_3292_ClansHelpRequests_PartySlotComplete : SocketRequest_Adv {

        public Promise<bool, List<ItemPoint>> COMPLETE = new Promise<bool, List<ItemPoint>>();

        private bool _isAccess;
        private List<ItemPoint> _awards;

        public SR_3292_ClansHelpRequests_PartySlotComplete(int requestId) : base(DataTypes.CLANS_HELP_REQUESTS_PARTY_SLOT_COMPLETE) {
            _sendBuffer.WriteInt(requestId);
        }

        protected override void _handleComplete() {
            base._handleComplete();
            
            // After a false reply _awards is still null here, so listeners check the flag before
            // using the list.
            COMPLETE.dispatch(_isAccess, _awards);
        }

        protected override void _handle(ByteArray receiveBuffer) {
            base._handle(receiveBuffer);

            _isAccess = receiveBuffer.ReadBoolean();

            if (_isAccess) {

                _awards = ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);

            }
        }
        
    }

}
