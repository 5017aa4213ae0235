/*
 * Sends a list of gids as a short count followed by one int per gid, and delivers the raw reply
 * buffer instead of parsing it.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;
using System;
using System.Collections.Generic;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2503_GetLabelsPlayerInfo : SocketRequest_Adv
    {
        public Promise<ByteArray> COMPLETE = new Promise<ByteArray>();
        
        private ByteArray _buffer;

        public SR_2503_GetLabelsPlayerInfo(List<int> gids) : base(2503)
        {
            _sendBuffer.WriteShort(gids.Count);
            foreach(int gid in gids)
                _sendBuffer.WriteInt(gid);
        }
        
        
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_buffer);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            // The buffer object itself is passed on, not a parsed result, so whoever subscribes to
            // COMPLETE must read the player info from it.
            _buffer = receiveBuffer;
        }

    }
}
