/*
 * Reports a tutorial step as message 4504: the step index as one byte, then the tutorial id.
 */
using Glib.socket;

namespace Brirerix.net.requests.data_requests.analytics
{
    public class SR_4504_TutorialStep : SocketRequest_Message
    {
        public SR_4504_TutorialStep(int stepIndex, string tutorialId) : base(4504)
        {
            _sendBuffer.WriteByte(stepIndex);
            _sendBuffer.WriteString(tutorialId, true);
        }
    }
}
