/*
 * Opens an academy box (request 2803), sending the current level and star count, and reports the
 * awarded items through COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_2803_AcademyOpenBox : SocketRequest_Adv
    {
        public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();

        private List<ItemPoint> _awards;
		
        public SR_2803_AcademyOpenBox(int currentLevel, int currentStars) : base(2803)
        {
            // The level is written as a short and the stars as an int, in that order.
            _sendBuffer.WriteShort(currentLevel);
            _sendBuffer.WriteInt(currentStars);
        }
		
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_awards);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            // The reply starts with a short item count, which is read before the call, and
            // ItemUtils then reads that many awards from the same buffer.
            _awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
        }
    }
}
