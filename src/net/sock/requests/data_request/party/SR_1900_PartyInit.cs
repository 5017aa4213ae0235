/*
 * Requests the party state with no payload, lets PartyInfo parse the reply and passes the result
 * to COMPLETE listeners on completion.
 */
using Glib.socket;
using Brirerix.modules.party.data;

namespace Brirerix.net.sock.requests.data_request.party
{
	/**
	 * 1900 ---- 2016.07.02 17:40 ----
	 * class   : SR_1900_PartyInit
	 *
	 * 派对，初始化
	 *
	 * （to client）
	 *
	 */
	public class SR_1900_PartyInit : SocketRequest_Adv
	{
		/// <summary>
		/// Null until _handle has parsed a reply.
		/// </summary>
		private PartyInfo _info;

		public org.osflash.signals.Promise<PartyInfo> COMPLETE = new org.osflash.signals.Promise<PartyInfo>();

		public SR_1900_PartyInit()
			: base(1900)
		{
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_info);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_info = PartyInfo.fromBuffer(receiveBuffer);
		}
	}
}
