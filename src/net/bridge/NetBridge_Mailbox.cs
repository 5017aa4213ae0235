/*
 * Handles mailbox traffic. Fetching messages and claiming an award go through _request and return
 * promises, while ReadMessage goes through _send and returns nothing.
 */
using Brirerix.items;
using Brirerix.model.mailbox;
using Brirerix.net.requests.data_requests.mailbox;
using org.osflash.signals;
using System.Collections.Generic;

namespace Brirerix.net.bridge
{
    public class NetBridge_Mailbox : NetBridge_Base, INetBridge_Mailbox
    {
        public Promise<List<MailboxMessageModel>> GetMessages(string languageCode)
        {
            // The language code is passed through as given, and the reply is a list of
            // MailboxMessageModel.
            var request = _request<SR_4800_GetMailboxMessages>(new SR_4800_GetMailboxMessages(languageCode));
            return request.COMPLETE;
        }

        public Promise<int, List<ItemPoint>, bool> GetMessageAward(int messageId)
        {
            // The award reply carries three values: an int, a list of ItemPoint and a bool.
            var request = _request<SR_4801_GetMailboxMessageAward>(new SR_4801_GetMailboxMessageAward(messageId));
            return request.COMPLETE;
        }

        public void ReadMessage(int messageId)
        {
            _send(new SR_4802_ReadMailboxMessage(messageId));
        }
    }
}
