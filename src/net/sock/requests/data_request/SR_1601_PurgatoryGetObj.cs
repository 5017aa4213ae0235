/*
 * Sends the item's object id as a short, its position key string, a position int and a flipped
 * flag. It then reads one int uid from the reply and dispatches it through COMPLETE. The item and
 * its obj must be non-null, because both are dereferenced.
 */
using Glib.socket;
using Brirerix.modules.purgatory.model;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
	public class SR_1601_PurgatoryGetObj : SocketRequest_Adv
	{
		private int _uid;

		public Promise<int> COMPLETE = new Promise<int>();

		public SR_1601_PurgatoryGetObj(PurgatoryItem item, int position, bool isFlipped) : base(1601)
		{
			_sendBuffer.WriteShort(item.obj.id);
			_sendBuffer.WriteString(item.positionKey, true);
			_sendBuffer.WriteInt(position);
			_sendBuffer.WriteBoolean(isFlipped);
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_uid);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_uid = receiveBuffer.ReadInt();
		}
	}
}
