/*
 * Service request 11 (ServiceType.GET_STACK) sends the service key and a stack key and remembers
 * the stack key. It then dispatches that key with the short count read from the reply.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S11_GetStackLog : SocketRequest_Adv
    {
        private int _count;
        private string _stack_key;
        
        public Promise<string, int> COMPLETE = new Promise<string, int>();

        public SR_S11_GetStackLog(string serviceKey, string stack_key):base(11)
        {
            // The stack key is stored so that COMPLETE can tell subscribers which stack the count
            // belongs to, since the reply carries only the count.
            this._stack_key = stack_key;
            this._sendBuffer.WriteString (serviceKey, true);
            this._sendBuffer.WriteString (stack_key, true);
        }

        protected override void _handleComplete()
        {
            base._handleComplete ();
            this.COMPLETE.dispatch (this._stack_key, this._count);
        }

        protected override void _handle (ByteArray receiveBuffer)
        {
            base._handle (receiveBuffer);
            this._count = receiveBuffer.ReadShort ();
        }
    }
}
