/*
 * Handles a pushed notice by filling a new ClanClientNews from four consecutive values and sending
 * it to COMPLETE.
 */
using org.osflash.signals;
using Brirerix;
using System.Net.Sockets;
using Brirerix.items;

using Brirerix.modules;

using Brirerix.modules.clan.data;

namespace Brirerix.net.sock.requests.data_request.clans
{
	/// <summary>
	///  Пришло новое уведомление
	/// </summary>
	public class SR_3264_ClansClientNews_AddedClb : global::Glib.socket.SocketRequest_Callback {
		private ClanClientNews _news;

		public Signal<ClanClientNews> COMPLETE = new Signal<ClanClientNews>();
		
		public SR_3264_ClansClientNews_AddedClb() : base(3264) {
		}

		protected override void _handleComplete() {
			base._handleComplete();
			// _news is null unless a message was handled first.
			COMPLETE.dispatch(_news);
		}

		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			_news = new ClanClientNews();
			// The read order is news id (int), type (byte), clan id (int), timestamp (int). The
			// byte-sized type sits between two ints, so moving any read shifts every later field.
			_news.newsId = receiveBuffer.ReadInt();
			_news.type = receiveBuffer.ReadByte();
			_news.clanId = receiveBuffer.ReadInt();
			_news.timestamp = receiveBuffer.ReadInt();
			
		}

	}

}
