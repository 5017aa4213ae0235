/*
 * Request 4600 sends the Google id and the server token as strings, then reads a state byte from
 * the reply. When the state is 2 it also reads the level and a destroy flag, and _handleComplete
 * dispatches all three.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_4600_GoogleIdLink : SocketRequest_Adv
	{
		private int _state;
		private int _level;
		private bool _destroy;
		
		public readonly Promise<int, int, bool> COMPLETE = new Promise<int, int, bool>();

		public SR_4600_GoogleIdLink (string aGoogleId, string aServerToken) : base (4600)
		{
			this._sendBuffer.WriteString (aGoogleId, true);
			this._sendBuffer.WriteString (aServerToken, false);
		}

		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			this._state = receiveBuffer.ReadByte ();
			// For any other state the level stays 0 and the flag stays false, so subscribers
			// should check the state first.
			if (this._state == 2)
			{
				this._level = receiveBuffer.ReadInt ();
				this._destroy = receiveBuffer.ReadBoolean ();
			}
		}
		
		protected override void _handleComplete ()
		{
			base._handleComplete ();
			this.COMPLETE.dispatch (this._state, this._level, this._destroy);
		}
	}
}
