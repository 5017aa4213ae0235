/*
 * Reports an init progress step to the server as message 4500, with the step name as its only
 * field.
 */
using System;
using Glib.socket;

namespace Brirerix.net.requests.data_requests.analytics
{
    
    
    public class SR_4500_InitProgress : SocketRequest_Message
    {
        public SR_4500_InitProgress(String step) : base(4500)
        {
            _sendBuffer.WriteString(step, true);
        }
    }
}
