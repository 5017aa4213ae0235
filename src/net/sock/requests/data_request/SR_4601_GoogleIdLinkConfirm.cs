/*
 * Request 4601 sends one confirmation flag. When the reply state is 1, it reads a key string and a
 * short-counted list of platform links, then dispatches the state and key through COMPLETE.
 */
using System.Collections.Generic;
using Brirerix.model.account;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_4601_GoogleIdLinkConfirm : SocketRequest_Adv
	{
		private int _state;
		private string _key;
		
		public readonly Promise<int, string> COMPLETE = new Promise<int, string>();
		private List<PlatformLink> _pids = new List<PlatformLink>();

		public SR_4601_GoogleIdLinkConfirm (bool aConfirm) : base (4601)
		{
			this._sendBuffer.WriteBoolean (aConfirm);
		}

		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			this._state = receiveBuffer.ReadByte ();
			if (this._state == 1)
			{
				this._key = receiveBuffer.ReadString (true);
				for(int i = receiveBuffer.ReadShort(); i > 0; i--)
				{
					PlatformLink data = new PlatformLink();
					data.Pid = Pid.fromBuffer(receiveBuffer);
					// Each link takes its platform type from the Pid just read, then its state
					// from the boolean that follows it.
					data.PlatformType = data.Pid.PlatformType;
					data.SetState(receiveBuffer.ReadBoolean());
					this._pids.Add (data);
				}
			}
		}
		
		protected override void _handleComplete ()
		{
			base._handleComplete ();
			// _key is null unless the state was 1.
			this.COMPLETE.dispatch (this._state, this._key);
		}
	}
}
