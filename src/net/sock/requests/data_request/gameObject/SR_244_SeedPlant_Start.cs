/*
 * Sends an object uid as request 244 and delivers the two ints of the reply, recipe uid then time
 * uid, in the order they are read.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
    public class SR_244_SeedPlant_Start : SocketRequest_Adv
    {
        int _recipeUid;
        int _timeUid;
        
        public SR_244_SeedPlant_Start(int uid) : base(244)
        {
            _sendBuffer.WriteInt(uid);
        }
        
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_recipeUid, _timeUid);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            
            _recipeUid = receiveBuffer.ReadInt();
            _timeUid = receiveBuffer.ReadInt();
        }
        
        /// <summary>
        /// Declared after the methods, but as a field initializer it is still created with the
        /// instance, before the constructor body runs.
        /// </summary>
        public Promise<int, int> COMPLETE = new Promise<int, int>();
    }
}
