/*
 * Request that passes 33 to its base, sends the service key and storage key, and keeps the reply
 * buffer itself. The buffer is not parsed here, so the COMPLETE listener must read its contents.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S33_DropTrash_GetStacks : SocketRequest_Adv
    {
        private ByteArray _buffer;
        public Promise<ByteArray> COMPLETE = new Promise<ByteArray>();

        public SR_S33_DropTrash_GetStacks(string serviceKey, string storageKey) : base(33)
        {
            _sendBuffer.WriteString(serviceKey);
            _sendBuffer.WriteString(storageKey);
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
