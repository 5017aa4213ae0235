/*
 * Sends no payload. It reads an int uid followed by a byte-counted item list and delivers both to
 * COMPLETE.
 */
using org.osflash.signals;
using Brirerix;
using System.Net.Sockets;
using System.Collections.Generic;
using Brirerix.items;

using Brirerix.modules;

using Brirerix.modules.clan.data;

namespace Brirerix.net.sock.requests.data_request.clans
{
	/// <summary>
	///  Получить информацию о этапах сбора сердец, отправляется один раз
	/// </summary>
	public class SR_3268_ClansHeartsGetAwards : global::Glib.socket.SocketRequest_Adv {
		public SR_3268_ClansHeartsGetAwards() : base(3268) {
		}

		private int _awardsUid;
		private List<ItemPoint> _awards;
		public Promise<int, List<ItemPoint>> COMPLETE = new Promise<int, List<ItemPoint>>();
		protected override void _handleComplete() {
			base._handleComplete();
			// _awards is null if no reply was parsed.
			COMPLETE.dispatch(_awardsUid, _awards);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_awardsUid = receiveBuffer.ReadInt();
			// The count argument is evaluated first, so one byte is consumed before the helper
			// reads the items. For example, a count byte of 2 means the helper receives 2 and the
			// buffer is positioned at the first item.
			_awards = Brirerix.items.ItemUtils.fromBufferToList(receiveBuffer.ReadByte(), receiveBuffer);
			
		}

	}

}
