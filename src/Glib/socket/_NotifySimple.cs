/*
 * Holds a parameterless signal and dispatches it when Execute runs.
 */
using org.osflash.signals;

namespace Glib.socket
{
	internal class _NotifySimple : _Notify
	{
		public _NotifySimple(Signal sgn)
		{
			this.SGN = sgn;
		}

		public override void Execute()
		{
			this.SGN.dispatch();
		}

		public Signal SGN;
	}
}
