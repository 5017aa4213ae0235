/*
 * Reports that a tutorial started, as message 4503 carrying the tutorial id.
 */
using Glib.socket;

namespace Brirerix.net.requests.data_requests.analytics
{
    public class SR_4503_TutorialStart : SocketRequest_Message
    {
        public SR_4503_TutorialStart(string tutorialId) : base(4503)
        {
            _sendBuffer.WriteString(tutorialId, true);
        }
    }
}
