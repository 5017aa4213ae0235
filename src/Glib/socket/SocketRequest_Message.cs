/*
 * Typed request whose _handle and _handleComplete overrides are empty, so Handle runs no code of
 * its own.
 */
namespace Glib.socket
{
	public class SocketRequest_Message : SocketRequest_Typed
	{
		public SocketRequest_Message(int type) : base(type)
		{
		}

		protected override void _handleComplete()
		{
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
		}
	}
}
