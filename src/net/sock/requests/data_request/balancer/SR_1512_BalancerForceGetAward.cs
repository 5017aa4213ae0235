/*
 * Sends a module id as a short and an award index as a byte. The reply is a cost item, a
 * byte-counted award list, an int time and a short skip id, all passed to COMPLETE.
 */
using Glib.socket;
using System.Collections.Generic;
using org.osflash.signals;
using Brirerix.items;

namespace Brirerix.net.sock.requests.data_request.balancer
{
	public class SR_1512_BalancerForceGetAward: SocketRequest_Adv
	{
		public Promise<ItemPoint, List<ItemPoint>, int, int> COMPLETE = new Promise<ItemPoint, List<ItemPoint>, int, int>();

		private ItemPoint _cost;
		private List<ItemPoint> _awards;
		private int _time;
		private int _skip_id;

		public SR_1512_BalancerForceGetAward(int moduleId, int awardIndex): base(1512)
		{
			_sendBuffer.WriteShort(moduleId);
			_sendBuffer.WriteByte(awardIndex);
		}

		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_cost, _awards, _time, _skip_id);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			// Unlike SR_1508_BalancerGetAward, the reply starts with a cost element rather than
			// the module id.
			_cost = ItemUtils.fromBufferElement(receiveBuffer);
			// The byte count argument is evaluated before the list is parsed from the following
			// bytes.
			_awards = ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);
			_time = receiveBuffer.ReadInt();
			_skip_id = receiveBuffer.ReadShort();
		}
	}
}
