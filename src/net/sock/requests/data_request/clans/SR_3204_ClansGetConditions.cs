/*
 * Sends a clan id as an int. The whole reply is decoded by ClanData_Conditions.fromBuffer into a
 * fresh object, which COMPLETE receives.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.clan.data;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3204_ClansGetConditions: SocketRequest_Adv
	{
		public Promise<ClanData_Conditions> COMPLETE = new Promise<ClanData_Conditions>();
		/// <summary>
		/// Null until a reply has been read.
		/// </summary>
		private ClanData_Conditions _conditions;
		
		public SR_3204_ClansGetConditions(int clanId) : base(3204) {
			_sendBuffer.WriteInt(clanId);
		}
		
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_conditions);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_conditions = new ClanData_Conditions();
			_conditions.fromBuffer(receiveBuffer);
		}
	}
}
