/*
 * Fills the injected UserMessagesMng from the first messages element and the first view element:
 * message items parse themselves and are stored by id, and view items are always parsed as the old
 * UI view variant and stored by key.
 */
using Mivotix.Di;
using Glib.initApp;
using Brirerix.modules.userMessages;
using Glib.xml;
using Brirerix.modules.userMessages.data;

namespace Brirerix.confs {
    public class UserMessagesParser : IXMLParser {
        [Inject]
        public UserMessagesMng messages;

        public void parse(XML xml, string id) {
            {
                // Only the first messages element is read; any further ones are ignored.
                XML messagesXML = xml.GetChildren("messages")[0];
                var messageItems = messagesXML.GetChildren("item");
                foreach(var item in messageItems) {
                    var info = new UserMessagesInfo();
                    info.fromXML(item);
                    messages.infos[info.id] = info;
                }
            }
            
            {
                var viewXML = xml.GetChildren("view")[0];
                var items = viewXML.GetChildren("item");
                foreach(var item in items) {
                    UserMessagesViewInfo_Base info = new UserMessagesViewInfo_OldUi();
                    info.parse(item);
                    messages.viewInfo[info.key] = info;
                }
            }

        }
    }
}
