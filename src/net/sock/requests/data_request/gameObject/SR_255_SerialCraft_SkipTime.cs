/*
 * Sends a skip-time request for one object: the uid, then the cost's id as a short and its count
 * as an int. It delivers a lifetime and a cost taken from the reply.
 */
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
    public class SR_255_SerialCraft_SkipTime : SocketRequest_Adv
    {
        public Promise<int,ItemPoint> COMPLETE = new Promise<int, ItemPoint>();

        private int _lifetime;
        private ItemPoint _cost;
        
        public SR_255_SerialCraft_SkipTime(int uid, ItemPoint cost) : base(255) 
        {
            _sendBuffer.WriteInt(uid);
            _sendBuffer.WriteShort(cost.id);
            _sendBuffer.WriteInt(cost.count);
        }
        
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_lifetime, _cost);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            
            _lifetime = receiveBuffer.ReadInt();
            // Unlike the market skip request, this cost is read with no byte check, so the reply
            // must always carry a cost after the lifetime int.
            _cost = ItemUtils.fromBufferElement(receiveBuffer);
        }
    }
}
