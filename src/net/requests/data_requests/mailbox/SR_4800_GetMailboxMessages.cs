/*
 * Fetches mailbox messages in one language and turns the reply into a list of MailboxMessageModel
 * objects. The constructor writes the language code into the send buffer. _handle then parses the
 * reply into _messages, and _handleComplete passes that list to COMPLETE. Each message has fixed
 * binary fields followed by a JSON string that holds its text and image links.
 */
using Glib.socket;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.mailbox;
using org.osflash.signals;
using SimpleJSON;
using System.Collections.Generic;
using Brirerix.gameObjs;

namespace Brirerix.net.requests.data_requests.mailbox
{
    public class SR_4800_GetMailboxMessages : SocketRequest_Adv
    {
        public readonly Promise<List<MailboxMessageModel>> COMPLETE = new Promise<List<MailboxMessageModel>>();
        
        private List<MailboxMessageModel> _messages;
        
        public SR_4800_GetMailboxMessages(string languageCode) 
            : base(4800)
        {
            _sendBuffer.WriteStringByte(languageCode);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            
            COMPLETE.dispatch(_messages);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            // The reply starts with a message count. Each entry must be read in exactly this
            // order: id int, state byte, time int, an award count byte with that many awards, then
            // a short-prefixed JSON string. Swapping any two reads would shift every later one.
            int msgCount = receiveBuffer.ReadShort();
            _messages = new List<MailboxMessageModel>(msgCount);

            for (int i = 0; i < msgCount; i++)
            {
                MailboxMessageModel model = new MailboxMessageModel();
                
                model.Id = receiveBuffer.ReadInt();
                model.State = receiveBuffer.ReadByte();
                model.Time = receiveBuffer.ReadInt();
                // C# evaluates arguments left to right, so the award count byte is read before
                // ItemUtils consumes that many awards. The JSON string is read only after that.
                model.Awards = ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);
                
                string jsonStr = receiveBuffer.ReadStringShort();
                
                JSONNode json = JSON.Parse(jsonStr);
                model.Title = json["title"];
                model.Description = json["description"];
                model.Text = json["text"];
                model.PreviewImage = AssetLink.FromJSON(json["previewImage"], AssetType.Image);
                model.Image = AssetLink.FromJSON(json["image"], AssetType.Image);

                _messages.Add(model);
            }
        }
    }
}
