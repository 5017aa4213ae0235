/*
 * Sends an object uid as an int followed by a store id as a short, and delivers the uid returned
 * in the reply.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
    public class SR_246_ObjInFarmFromStore : SocketRequest_Adv
    {
        public Promise<int> COMPLETE = new Promise<int>();
        private int _uid;

        public SR_246_ObjInFarmFromStore(int uid, int strId) : base(246)
        {
            _sendBuffer.WriteInt(uid);
            _sendBuffer.WriteShort(strId);
        }
        
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_uid);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            // The uid delivered comes from the reply, not from the constructor argument, and it
            // stays 0 until a reply is handled.
            _uid = receiveBuffer.ReadInt();
        }
    }
}
