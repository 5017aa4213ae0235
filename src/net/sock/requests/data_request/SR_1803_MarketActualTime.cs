/*
 * Asks for the market's current time with an empty payload and passes the single int of the reply
 * to COMPLETE. _time stays 0 if no reply was handled.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_1803_MarketActualTime : SocketRequest_Adv
    {
        public Promise<int> COMPLETE = new Promise<int>();

        private int _time;
        
        public SR_1803_MarketActualTime() : base(1803)
        {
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
