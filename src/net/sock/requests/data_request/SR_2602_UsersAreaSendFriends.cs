/*
 * Sends a short count of friend ids, followed by each Pid's own serialization. It reads back one
 * boolean, which COMPLETE dispatches.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.model.account;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_2602_UsersAreaSendFriends : SocketRequest_Adv
    {
        private bool _isActive;

        public Promise<bool> COMPLETE = new Promise<bool>();

        public SR_2602_UsersAreaSendFriends(List<Pid> friends) : base(2602)
        {
            // A null list is sent as count 0 with no entries. For three friends the buffer holds
            // the short 3 and then three Pid records, so the count matches the records written.
            _sendBuffer.WriteShort((friends == null) ? 0 : friends.Count);
            if (friends != null && friends.Count > 0)
            {
                foreach (Pid friend in friends)
                {
                    friend.toBuffer(_sendBuffer);
                }
            }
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
    }
}
