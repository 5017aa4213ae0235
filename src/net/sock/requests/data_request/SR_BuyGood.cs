/*
 * Holds two purchase messages, each of which writes its request in its constructor. One places
 * copies of an object at given cells and gets back their new uids. The other buys a good by id and
 * gets back the awarded items.
 */
using System.Collections.Generic;
using Glib.socket;
using org.osflash.signals;
using Brirerix.items;
using Brirerix.model.deploy;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_900_BuyStrGood : SocketRequest_Adv
	{
		private List<uint> _uids = new List<uint>();

		public Promise<List<uint>> COMPLETE = new Promise<List<uint>>();

		public SR_900_BuyStrGood(int objectId, List<DeployPosition> positions) : base(900)
		{
			_sendBuffer.WriteShort((positions == null) ? 0 : positions.Count);
			// A null list sends count 0 and nothing else.
			if (positions == null)
			{
				return;
			}
			int i = 0;
			while (i < positions.Count)
			{
				// The object id is repeated before every position, so each entry is a short id, an
				// int cell index and a bool flipped flag.
				_sendBuffer.WriteShort(objectId);
				_sendBuffer.WriteInt(positions[i].cellIndex);
				_sendBuffer.WriteBoolean(positions[i].flipped);
				i++;
			}
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_uids);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// A reply of exactly four bytes is a single uid with no count. Otherwise a short count
			// comes before the ints, so two uids arrive as 2 + 8 = 10 bytes.
			if (receiveBuffer.BytesAvailable == 4)
			{
				// The cast keeps the int's bits, so -1 becomes 4294967295.
				_uids.Add((uint)receiveBuffer.ReadInt());
				return;
			}
			int num = receiveBuffer.ReadShort();
			while (num > 0)
			{
				_uids.Add((uint)receiveBuffer.ReadInt());
				num--;
			}
		}
	}

	public class SR_901_BuyGood : SocketRequest_Adv
	{
		private List<ItemPoint> _awards;

		public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();

		public SR_901_BuyGood(int goodId) : base(901)
		{
			_sendBuffer.WriteShort(goodId);
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_awards);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_awards = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
		}
	}
}
