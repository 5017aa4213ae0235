/*
 * Sends a market skip-time request whose cost is written by ItemPoint.toShortBuffer. Its reply
 * gives a new time and may give a cost.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.items;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_1804_MarketSkipTime : SocketRequest_Adv
    {
        public Promise<int, ItemPoint> COMPLETE = new Promise<int, ItemPoint>();
        private int _time;
        private ItemPoint _cost;


        public SR_1804_MarketSkipTime(ItemPoint cost) : base(1804)
        {
            cost.toShortBuffer(_sendBuffer);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_time, _cost);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            _time = receiveBuffer.ReadInt();
            // The cost is read only if at least six bytes remain after the time int. Otherwise
            // _cost is never assigned and COMPLETE delivers it unset.
            if (receiveBuffer.BytesAvailable >= 6)
                _cost = ItemUtils.fromBufferElement(receiveBuffer);
        }
    }
}
