/*
 * Sends request 1901 with no payload to activate the party feature and passes the single boolean
 * in the reply, whether activation succeeded, to COMPLETE listeners.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1901 ---- 2016.07.02 17:40 ----
	 * class   : SR_1901_PartyActivate
	 *
	 * 派对，激活请求
	 *
	 * （to client）
	 *
	 * Bool Is_Success //激活是否成功
	 *
	 */
	public class SR_1901_PartyActivate : SocketRequest_Adv
	{
		/// <summary>
		/// Holds that boolean; false until a reply is read.
		/// </summary>
		private bool _marker;

		public org.osflash.signals.Promise<bool> COMPLETE = new org.osflash.signals.Promise<bool>();

		public SR_1901_PartyActivate()
			: base(1901)
		{
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_marker);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_marker = receiveBuffer.ReadBoolean();
		}
	}
}
