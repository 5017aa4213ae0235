/*
 * Mailbox calls: fetching messages for a language code, claiming a message award by id, and
 * marking a message read, which gives no reply.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.mailbox;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
    public interface INetBridge_Mailbox : INetBridge
    {
        Promise<List<MailboxMessageModel>> GetMessages(string languageCode);
        Promise<int, List<ItemPoint>, bool> GetMessageAward(int messageId);
        void                                ReadMessage(int messageId);
    }
}
