/*
 * Sends a short count followed by each clan id as an int. The reply is a short count of
 * descriptions, each decoded by ClanData_Description.fromBuffer, and the resulting list goes to
 * COMPLETE.
 */
using System;
using System.Collections.Generic;
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.clan.data;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3203_ClansGetDescription: SocketRequest_Adv
	{
		
		public Promise<List<ClanData_Description>> COMPLETE = new Promise<List<ClanData_Description>>();
		private List<ClanData_Description> _descriptions;
		
		public SR_3203_ClansGetDescription(List<int> clanIds) : base(3203) {
			_sendBuffer.WriteShort(clanIds.Count);
			foreach (int clanId in clanIds) {
				_sendBuffer.WriteInt(clanId);
			}
		}
		
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_descriptions);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_descriptions = new List<ClanData_Description>();
			// The count is read once. A count of 0 leaves an empty list, and descriptions keep the
			// order they arrive in.
			for (int i = receiveBuffer.ReadShort(); i > 0; --i) {
				ClanData_Description description = new ClanData_Description();
				description.fromBuffer(receiveBuffer);
				_descriptions.Add(description);
			}
		}
	}
}
