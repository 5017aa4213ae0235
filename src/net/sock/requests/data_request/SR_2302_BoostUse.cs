/*
 * Sends a timer uid as an int and a booster id as a short. Reads back a boolean and, only when
 * that boolean is false, an int lifetime. COMPLETE receives both.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.items;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_2302_BoostUse: SocketRequest_Adv
	{
		public Promise<bool, int> COMPLETE = new Promise<bool, int>();

		private bool _isAccess;
		private int _lifetime;

		public SR_2302_BoostUse(int timerUid, int boosterId) : base(2302)
		{
			_sendBuffer.WriteInt(timerUid);
			_sendBuffer.WriteShort(boosterId);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_isAccess, _lifetime);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_isAccess = receiveBuffer.ReadBoolean();
			// When the flag is true no int follows, so _lifetime keeps its default 0.
			if (!_isAccess) {
				_lifetime = receiveBuffer.ReadInt();
			}
		}
	}
}
