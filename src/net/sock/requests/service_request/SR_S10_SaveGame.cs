/*
 * Service request 10 (ServiceType.SAVE_GAME) sends the service key and a save key, then dispatches
 * the boolean read from the reply through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S10_SaveGame : SocketRequest_Adv
    {
        private bool _isAccept;
        
        public Promise<bool> COMPLETE = new Promise<bool>();

        public SR_S10_SaveGame(string serviceKey, string saveKey):base(10)
        {   
            this._sendBuffer.WriteString (serviceKey, true);
            // The save key uses false as the second WriteString argument, unlike the service key
            // written just before it.
            this._sendBuffer.WriteString (saveKey, false);
        }

        protected override void _handleComplete()
        {
            base._handleComplete ();
            this.COMPLETE.dispatch (this._isAccept);
        }

        protected override void _handle (ByteArray receiveBuffer)
        {
            base._handle (receiveBuffer);
            this._isAccept = receiveBuffer.ReadBoolean ();
        }
    }
}
