/*
 * Service request 22 (ServiceType.GET_CARD_STACK) sends the service key with the drop id and the
 * iteration count as shorts. It dispatches the text read from the reply through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S22_GetCardStack : SocketRequest_Adv
    {
        private string _info;

        public Promise<string> COMPLETE = new Promise<string>();

        public SR_S22_GetCardStack(string serviceKey, int dropId, int iterations):base(22)
        {   
            this._sendBuffer.WriteString (serviceKey, true);
            this._sendBuffer.WriteShort (dropId);
            this._sendBuffer.WriteShort (iterations);
        }

        protected override void _handleComplete()
        {
            base._handleComplete ();
            this.COMPLETE.dispatch (this._info);
        }

        protected override void _handle (ByteArray receiveBuffer)
        {
            base._handle (receiveBuffer);
            // The text is framed by an int length read first, and that length is then handed to
            // ReadUTF.
            int _length = receiveBuffer.ReadInt ();
            _info = receiveBuffer.ReadUTF (_length);
        }
    }
}
