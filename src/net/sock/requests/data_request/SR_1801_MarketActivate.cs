/*
 * Asks the server to activate the market and reports whether it is active, together with its
 * slots. Slots are read the same way as in the market init reply.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.market.data;
using Brirerix.modules.market.slots;
using System.Collections.Generic;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_1801_MarketActivate : SocketRequest_Adv
    {
        private bool _isActive;
        private List<Slot_Base> _slots;
        public Promise<bool, List<Slot_Base>> COMPLETE = new Promise<bool, List<Slot_Base>>();
        
        public SR_1801_MarketActivate() : base(1801)
        {
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_isActive, _slots);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            _isActive = receiveBuffer.ReadBoolean();
            // A slot list is read only when the market is active and at least two bytes remain,
            // enough for the short count. Otherwise _slots stays null, so COMPLETE delivers null
            // rather than an empty list.
            if (_isActive && receiveBuffer.BytesAvailable >= 2)
            {
                _slots = new List<Slot_Base>();

                int count = receiveBuffer.ReadShort();
                for (; count > 0; --count)
                {
                    int type = receiveBuffer.ReadByte();
                    int model = receiveBuffer.ReadShort();

                    Slot_Base slot = Slot_Fct.inst.getModel(model, type);
                    slot.fromBuffer(receiveBuffer);

                    _slots.Add(slot);
                }
            }
        }
    }
}
