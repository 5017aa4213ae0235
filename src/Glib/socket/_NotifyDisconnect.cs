/*
 * A _Notify whose Execute dispatches, without arguments, the signal given at construction.
 */
using Brirerix;
using org.osflash.signals;

namespace Glib.socket
{
	class _NotifyDisconnect : _Notify
	{
		public Signal SGN;
		public _NotifyDisconnect(Signal sgn)
		{
			this.SGN = sgn;
		}
		public override void Execute()
		{
			this.SGN.dispatch();
		}
	}
}
