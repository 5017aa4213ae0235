/*
 * Sends an object uid as request 245 and delivers the single int of the reply, a timer uid,
 * through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
    public class SR_245_Craft_Start : SocketRequest_Adv
    {
        int _timerUid;
        
        public SR_245_Craft_Start(int uid) : base(245)
        {
            _sendBuffer.WriteInt(uid);
        }
        
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_timerUid);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            
            _timerUid = receiveBuffer.ReadInt();
        }
        
        /// <summary>
        /// Although it sits below the methods, it is initialized with the instance, so it exists as
        /// soon as the constructor returns.
        /// </summary>
        public Promise<int> COMPLETE = new Promise<int>();
    }
}
