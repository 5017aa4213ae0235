/*
 * Handler base that adds Register; Auth keeps one request and Data keeps per-type pools.
 */
using Glib.socket;

namespace Glib.socket.handlers
{
	public abstract class SocketHandler_Register : SocketHandler_Base
	{
		public abstract void Register(SocketRequest_Base request);
	}
}
