/*
 * Passes 5 to its base and sends the service key and a short count, then each tree id as a short.
 */
using System.Collections.Generic;
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S5_TreesToComplete : SocketRequest_Message
    {
        public SR_S5_TreesToComplete(string serviceKey, List<int> trees):base(5)
        {
            _sendBuffer.WriteString(serviceKey);
			
            // Example: trees [3, 8] send count 2, then 3 and 8.
            _sendBuffer.WriteShort(trees.Count);
            foreach (int tree in trees)
            {
                _sendBuffer.WriteShort(tree);
            }
        }
    }
}
