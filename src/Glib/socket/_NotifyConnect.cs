/*
 * Notification that, when executed, dispatches the Signal passed to its constructor with no
 * arguments.
 */
using Brirerix;
using org.osflash.signals;

namespace Glib.socket
{
	class _NotifyConnect : _Notify
	{
		public Signal SGN;
		public _NotifyConnect(Signal sgn)
		{
			this.SGN = sgn;
		}
		public override void Execute()
		{
			this.SGN.dispatch();
		}
	}
}
