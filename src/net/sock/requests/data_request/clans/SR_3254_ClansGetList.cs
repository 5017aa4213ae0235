/*
 * Requests clan ids filtered by a type byte and an optional name. It then reads a short count
 * followed by that many ints and delivers the collected list through COMPLETE.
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
	///  Получить список клаников, тип клана, слово поиска по названию (чтобы получить все кланы нужнол сделать пустой, set byte 0)
	/// </summary>
	public class SR_3254_ClansGetList : global::Glib.socket.SocketRequest_Adv {
		public SR_3254_ClansGetList(int clanType, string name) : base(3254) {
			_sendBuffer.WriteByte(clanType);
			// A null name is sent as a single zero byte. Any non-null name, even an empty one,
			// goes through WriteString instead.
			if (name != null) {
				_sendBuffer.WriteString(name, true);
			} else {
				_sendBuffer.WriteByte((byte)0);
			}
		}

		public Promise<List<int>> COMPLETE = new Promise<List<int>>();
		/// <summary>
		/// The list is created along with the request, so COMPLETE gets an empty list rather than
		/// null if nothing was parsed.
		/// </summary>
		List<int> _clanIds = new List<int>();
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_clanIds);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			int size = receiveBuffer.ReadShort();
			// This counts down from the short read above. For example, a size of 3 reads three
			// ints, and a size of zero or less reads none.
			for (; size > 0; size--) {
				int clanId = receiveBuffer.ReadInt();
				_clanIds.Add(clanId);
			}
			
		}

	}

}
