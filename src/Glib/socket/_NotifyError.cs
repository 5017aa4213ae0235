/*
 * Holds an error text and a string signal; Execute dispatches that text to the signal.
 */
using org.osflash.signals;

namespace Glib.socket
{
	internal class _NotifyError : _Notify
	{
		public _NotifyError(string m, Signal<string> sgn)
		{
			this.error = m;
			this.SGN = sgn;
		}

		public override void Execute()
		{
			this.SGN.dispatch(this.error);
		}

		public string error;

		public Signal<string> SGN;
	}
}
