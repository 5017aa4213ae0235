/*
 * Reports a loading progress step as message 4501, with the step name as its only field.
 */
using System;
using Glib.socket;

namespace Brirerix.net.requests.data_requests.analytics
{
    
    
    public class SR_4501_LoadingProgress : SocketRequest_Message
    {
        public SR_4501_LoadingProgress(String step) : base(4501)
        {
            _sendBuffer.WriteString(step, true); 
        }
    }
}
