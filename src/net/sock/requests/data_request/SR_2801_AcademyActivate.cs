/*
 * Asks to activate the academy (request 2801, which sends no payload) and reports the server's
 * single boolean answer through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_2801_AcademyActivate : SocketRequest_Adv
    {
        public Promise<bool> COMPLETE = new Promise<bool>();

        /// <summary>
        /// The server's yes/no answer; it stays false until a reply is handled.
        /// </summary>
        private bool _isAccess;

        public SR_2801_AcademyActivate() : base(2801)
        {
		
        }
		
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_isAccess);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _isAccess = receiveBuffer.ReadBoolean();
        }
    }
}
