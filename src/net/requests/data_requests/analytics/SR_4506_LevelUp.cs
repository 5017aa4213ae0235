/*
 * Reports a newly reached level as message 4506, with the level written as a short.
 */
using Glib.socket;

namespace Brirerix.net.requests.data_requests.analytics
{
    public class SR_4506_LevelUp : SocketRequest_Message
    {
        public SR_4506_LevelUp(int newLevel) : base(4506)
        {
            _sendBuffer.WriteShort(newLevel);
        }
    }
}
