/*
 * Request 12 serialises the current Pid and then the previous one into the send buffer, reads a
 * one-byte state from the reply and dispatches it through COMPLETE.
 */
using Glib.socket;
using Brirerix.model.account;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_12_ConnectPids : SocketRequest_Adv
	{
		private int _state;
		
		public Promise<int> COMPLETE = new Promise<int>();

		public SR_12_ConnectPids (Pid currentPid, Pid prevPid) : base (12)
		{
			currentPid.toBuffer(this._sendBuffer);
			prevPid.toBuffer (this._sendBuffer);
		}

		protected override void _handleComplete ()
		{
			base._handleComplete ();
			this.COMPLETE.dispatch(this._state);
		}

		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			// _state stays 0 if no reply was parsed.
			this._state = receiveBuffer.ReadByte();
		}
	}
}
