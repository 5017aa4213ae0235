/*
 * Sends the rating key string first, then a short count and each id as an int. The raw reply
 * buffer goes to COMPLETE listeners unparsed, so they must read its layout themselves. A null list
 * throws at the Count access after the key has been written.
 */
using System.Collections.Generic;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.playerInfo
{
    public class SR_1003_GetRatingPlayerInfo : SocketRequest_Adv
    {
        private ByteArray _buffer;

        public Promise<ByteArray> COMPLETE = new Promise<ByteArray>();

        public SR_1003_GetRatingPlayerInfo(string ratingKey, List<int> list) : base(1003)
        {
            _sendBuffer.WriteString(ratingKey, true);
            _sendBuffer.WriteShort(list.Count);
            foreach (int item in list)
            {
                _sendBuffer.WriteInt(item);
            }
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_buffer);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _buffer = receiveBuffer;
        }
    }
}
