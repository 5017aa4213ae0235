/*
 * Contract for socket handlers: Handle processes one SocketMessage and Destroy tears the handler
 * down.
 */
namespace Glib.socket.handlers
{
	public abstract class SocketHandler_Base
	{
		public abstract void Handle(SocketMessage message);

		public abstract void Destroy();
	}
}
