/*
 * Service request 0 (ServiceType.GET_KEY) reads one string from the reply and dispatches it
 * through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S0_GetKey : SocketRequest_Adv
    {
        /// <summary>
        /// Holds the string read in _handle until _handleComplete dispatches it; it is null if no
        /// reply was parsed.
        /// </summary>
        private string _key;

        public Promise<string> COMPLETE = new Promise<string>();

        public SR_S0_GetKey(string serviceKey):base(0)
        {   
            
        }

        protected override void _handleComplete()
        {
            base._handleComplete ();
            this.COMPLETE.dispatch (this._key);
        }

        protected override void _handle (ByteArray receiveBuffer)
        {
            base._handle (receiveBuffer);
            this._key = receiveBuffer.ReadString (true);
        }
    }
}
