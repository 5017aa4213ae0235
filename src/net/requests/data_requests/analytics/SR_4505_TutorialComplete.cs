/*
 * Reports a finished tutorial as message 4505, carrying its id.
 */
using Glib.socket;

namespace Brirerix.net.requests.data_requests.analytics
{
    public class SR_4505_TutorialComplete : SocketRequest_Message
    {
        public SR_4505_TutorialComplete(string tutorialId) : base(4505)
        {
            _sendBuffer.WriteString(tutorialId, true);
        }
    }
}
