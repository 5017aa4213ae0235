/*
 * Abstract action; each subclass's Execute dispatches a signal it stores.
 */
using org.osflash.signals;

namespace Glib.socket
{
	internal abstract class _Notify
	{
		public abstract void Execute();
	}
}
