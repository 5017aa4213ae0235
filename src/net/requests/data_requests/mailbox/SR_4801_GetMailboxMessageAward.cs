/*
 * Claims the awards attached to one mailbox message. The reply does not repeat the message id, so
 * the id is kept in _messageId as well as sent. COMPLETE can then say which message the awards and
 * the removal flag belong to.
 */
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;
using System.Collections.Generic;

namespace Brirerix.net.requests.data_requests.mailbox
{
    public class SR_4801_GetMailboxMessageAward : SocketRequest_Adv
    {
        public readonly Promise<int, List<ItemPoint>, bool> COMPLETE =
            new Promise<int, List<ItemPoint>, bool>();
        
        private List<ItemPoint> _awards;
        private bool _shouldRemoveMessage;
        private readonly int _messageId;

        public SR_4801_GetMailboxMessageAward(int messageId)
            : base(4801)
        {
            _messageId = messageId;
                
            _sendBuffer.WriteInt(messageId);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            
            COMPLETE.dispatch(_messageId, _awards, _shouldRemoveMessage);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            // Reply layout: an unsigned byte award count, that many awards, then a boolean saying
            // whether the message should be removed.
            _awards = ItemUtils.fromBufferToList(
                receiveBuffer.ReadUnsignedByte(), 
                receiveBuffer);
            
            _shouldRemoveMessage = receiveBuffer.ReadBoolean();
        }
    }
}
