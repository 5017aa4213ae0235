/*
 * Sends request 4802 with a message id as its only payload; no reply is parsed here.
 */
using Glib.socket;

namespace Brirerix.net.requests.data_requests.mailbox
{
    public class SR_4802_ReadMailboxMessage : SocketRequest_Message
    {
        private readonly int _messageId;
        
        public SR_4802_ReadMailboxMessage(int messageId) 
            : base(4802)
        {
            _sendBuffer.WriteInt(messageId);
        }
    }
}
