/*
 * Loads a slot of a balancer module (request 1505) and reports the module id, slot index and a
 * success flag through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.balancer
{
    public class SR_1505_BalancerLoadSlot : SocketRequest_Adv
    {
        public Promise<int,int,bool> COMPLETE = new Promise<int, int, bool>();

        private int _moduleId;
        private int _slotIndex;
        private bool _isSuccess;

        public SR_1505_BalancerLoadSlot(int moduleId, int slotIndex) : base(1505)
        {
            _sendBuffer.WriteShort(moduleId);
            // The slot index is sent as one byte after the short module id; the reply uses the
            // same layout and adds the success flag.
            _sendBuffer.WriteByte(slotIndex);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_moduleId,_slotIndex,_isSuccess);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _moduleId = receiveBuffer.ReadShort();
            _slotIndex = receiveBuffer.ReadByte();
            _isSuccess = receiveBuffer.ReadBoolean();
        }
    }
}
