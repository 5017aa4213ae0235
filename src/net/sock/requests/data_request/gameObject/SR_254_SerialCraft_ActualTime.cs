/*
 * Asks for the current time of one object by sending its uid, and delivers the single int of the
 * reply through COMPLETE. The value stays 0 if no reply was handled.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
    public class SR_254_SerialCraft_ActualTime : SocketRequest_Adv
    {
        public Promise<int> COMPLETE = new Promise<int>();

        private int _time;
        
        public SR_254_SerialCraft_ActualTime(int uid) : base(254)
        {
            _sendBuffer.WriteInt(uid);
        }
        
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_time);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            
            _time = receiveBuffer.ReadInt();
        }
    }
}
