/*
 * Sends a module id as a short. The reply echoes a module id and carries a byte-counted list of
 * awards, each decoded by BalancerAward.fromBuffer, and COMPLETE receives both.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.model.balancer;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.balancer
{
	public class SR_1507_BalancerUpdateAward : SocketRequest_Adv
	{
		private int _moduleId;
		private List<BalancerAward> _awards; 
		
		public Promise<int, List<BalancerAward>> COMPLETE = new Promise<int, List<BalancerAward>>();
		
		public SR_1507_BalancerUpdateAward(int moduleId): base(1507)
		{
			_sendBuffer.WriteShort(moduleId);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_moduleId, _awards);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_moduleId = receiveBuffer.ReadShort();
			
			// A new list is built for each reply, so a count of 0 yields an empty list rather than
			// null.
			_awards = new List<BalancerAward>();
			// The byte count is read once and then counts down, so a count of 3 reads three awards
			// in arrival order.
			for (int i = receiveBuffer.ReadByte(); i > 0; --i) {
				_awards.Add(BalancerAward.fromBuffer(receiveBuffer));
			}
		}
	}
}
