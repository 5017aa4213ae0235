/*
 * Request 11 sends the level as a short and dispatches the short read back from the reply through
 * COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_11_Level_Up : SocketRequest_Adv
	{
		/// <summary>
		/// Only _handle sets this, so COMPLETE carries the server's value, not the one passed to
		/// the constructor.
		/// </summary>
		private int _level;

		public Promise<int> COMPLETE = new Promise<int> ();

		public SR_11_Level_Up (int level) : base (11)
		{
			this._sendBuffer.WriteShort (level);
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			this.COMPLETE.dispatch (this._level);
		}

		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			this._level = receiveBuffer.ReadShort ();
		}
	}
}
