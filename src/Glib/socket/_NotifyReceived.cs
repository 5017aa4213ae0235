/*
 * Holds a received byte array and its signal; Execute dispatches that same array to the signal.
 */
using org.osflash.signals;

namespace Glib.socket
{
	internal class _NotifyReceived : _Notify
	{
		public _NotifyReceived(byte[] m, Signal<byte[]> sgn)
		{
			this.message = m;
			this.SGN = sgn;
		}

		public override void Execute()
		{
			this.SGN.dispatch(this.message);
		}

		public byte[] message;

		public Signal<byte[]> SGN;
	}
}
