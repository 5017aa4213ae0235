/*
 * Request 4602 sends a boolean status, then a platform type byte. When the reply state is 1 it
 * builds one PlatformLink from a Pid and a boolean, and it dispatches the state and the link
 * through COMPLETE.
 */
using Brirerix.model.account;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_4602_PidLinkStatus : SocketRequest_Adv
	{
		private int _state;
		private PlatformLink _pidStatus;
		
		public readonly Promise<int, PlatformLink> COMPLETE = new Promise<int, PlatformLink>();
		
		public SR_4602_PidLinkStatus (int aPlatformType, bool aStatus) : base (4602)
		{
			// The status is written before the platform type, the reverse of the constructor's
			// parameter order.
			this._sendBuffer.WriteBoolean (aStatus);
			this._sendBuffer.WriteByte (aPlatformType);
		}
		
		protected override void _handle (ByteArray receiveBuffer)
		{
			base._handle (receiveBuffer);
			this._state = receiveBuffer.ReadByte ();
			if (this._state == 1)
			{
				this._pidStatus = new PlatformLink();
				this._pidStatus.Pid = Pid.fromBuffer(receiveBuffer);
				this._pidStatus.SetState(receiveBuffer.ReadBoolean());
				this._pidStatus.PlatformType = this._pidStatus.Pid.PlatformType;
			}
		}
		
		protected override void _handleComplete ()
		{
			base._handleComplete ();
			// For states other than 1 the dispatched link is null.
			this.COMPLETE.dispatch (this._state, this._pidStatus);
		}
	}
}
