/*
 * Loads the market state into a MarketInitInfo and delivers it through COMPLETE. The reply is
 * nested in layers. An access flag always comes first. Timing, state and slots follow only when
 * access is granted, and a time id and goods follow only when the state is 1.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.market.data;
using Brirerix.modules.market.slots;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_1800_MarketInit : SocketRequest_Adv
    {
        private MarketInitInfo _info; 
        public Promise<MarketInitInfo> COMPLETE = new Promise<MarketInitInfo>();
        
        public SR_1800_MarketInit() : base(1800)
        {
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_info);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            _info = new MarketInitInfo();
            _info.isAccess = receiveBuffer.ReadBoolean();

            // Without access nothing more is read, so only isAccess is set from the reply.
            if (_info.isAccess)
            {
                _info.timestampActivate = receiveBuffer.ReadInt();
                _info.state = receiveBuffer.ReadByte();
                _info.timestampState = receiveBuffer.ReadInt();

                int count = receiveBuffer.ReadShort();
                for (; count > 0; --count)
                {
                    int type = receiveBuffer.ReadByte();
                    int model = receiveBuffer.ReadShort();

                    // The type byte and model short come before the slot body because
                    // Slot_Fct.inst.getModel picks the slot object from them. The slot then reads
                    // its own fields.
                    Slot_Base slot = Slot_Fct.inst.getModel(model, type);
                    slot.fromBuffer(receiveBuffer);

                    _info.slots.Add(slot);
                }

                // Goods are present only in state 1. In any other state the reply ends after the
                // slots and no goods are added.
                if (_info.state == 1)
                {
                    _info.timeId = receiveBuffer.ReadShort();

                    count = receiveBuffer.ReadShort();
                    for(; count > 0; --count)
                    {
                        MarketGoodInfo buff = new MarketGoodInfo();
                        buff.fromBuffer(receiveBuffer);
                        _info.goods.Add(buff);
                    }
                }
            }
        }
    }
}
