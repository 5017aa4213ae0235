/*
 * Sends a module id as a short and an award index as a byte. The reply is a module id, a
 * byte-counted item list, an int time and a short skip id, passed to COMPLETE in that order.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.balancer
{
	public class SR_1508_BalancerGetAward: SocketRequest_Adv
	{
		private int _moduleId;
		private List<ItemPoint> _awards;
		private int _time;
		private int _skip_id;

		public Promise<int, List<ItemPoint>, int, int> COMPLETE = new Promise<int, List<ItemPoint>, int, int>();
		
		public SR_1508_BalancerGetAward(int moduleId, int awardIndex): base(1508)
		{
			_sendBuffer.WriteShort(moduleId);
			_sendBuffer.WriteByte(awardIndex);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_moduleId, _awards, _time, _skip_id);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_moduleId = receiveBuffer.ReadShort();
			// C# evaluates arguments left to right, so the byte count is read before the list
			// parser starts at the next position.
			_awards = ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);
			// The time and skip id follow the list, so they line up only after every item in it
			// has been consumed.
			_time = receiveBuffer.ReadInt();
			_skip_id = receiveBuffer.ReadShort();
		}
	}
}
