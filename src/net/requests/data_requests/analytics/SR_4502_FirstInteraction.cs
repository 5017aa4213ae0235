/*
 * Reports the first interaction with an object as message 4502, carrying the object id as its one
 * string field.
 */
using System;
using Glib.socket;

namespace Brirerix.net.requests.data_requests.analytics
{
    
    
    public class SR_4502_FirstInteraction : SocketRequest_Message
    {
        public SR_4502_FirstInteraction(String objectId) : base(4502)
        {
            _sendBuffer.WriteString(objectId, true);
        }
    }
}
