/*
 * Sends an empty request and fills a ClansStateInfo from the reply. When the leading access flag
 * is false, nothing else is read. Otherwise the reply carries, in fixed order: timestamps, the
 * clan id, three short-counted collections, hearts state, an optional award block and help info.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.clan.data;
using Brirerix.items;

namespace Brirerix.net.sock.requests.data_request.clans
{
	public class SR_3200_ClansInit: SocketRequest_Adv
	{
		
		public Promise<ClansStateInfo> COMPLETE = new Promise<ClansStateInfo>();
		
		private ClansStateInfo _info;
		
		public SR_3200_ClansInit() : base(3200)
		{
		}
		
		protected override void _handleComplete() {
			base._handleComplete();
			COMPLETE.dispatch(_info);
		}
		
		protected override void _handle(ByteArray receiveBuffer) {
			base._handle(receiveBuffer);
			
			_info = new ClansStateInfo();
			_info.isAccess = receiveBuffer.ReadBoolean();
			
			if(_info.isAccess) {
				_info.timestampActivate = receiveBuffer.ReadInt();
				_info.timestampUpdate = receiveBuffer.ReadInt();
				_info.clanId = receiveBuffer.ReadInt();
				
				
				// News, invites and requests are each stored under their own id, so an id repeated
				// in the reply keeps only the later entry.
				for (int i = receiveBuffer.ReadShort(); i > 0; --i) {
					ClanClientNews model = new ClanClientNews();
					model.newsId = receiveBuffer.ReadInt();
					model.type = receiveBuffer.ReadByte();
					model.clanId = receiveBuffer.ReadInt();
					model.timestamp = receiveBuffer.ReadInt();
					_info.news.news[model.newsId] = model;
				}
				
				for (int i = receiveBuffer.ReadShort(); i > 0; --i) {
					ClanClientInvite model = new ClanClientInvite();
					model.inviteId = receiveBuffer.ReadInt();
					model.clanId = receiveBuffer.ReadInt();
					model.timestamp = receiveBuffer.ReadInt();
					
					_info.invites.invites[model.inviteId] = model;
				}
				
				for (int i = receiveBuffer.ReadShort(); i > 0; --i) {
					ClanClientRequest model = new ClanClientRequest();
					model.requestId = receiveBuffer.ReadInt();
					model.clanId = receiveBuffer.ReadInt();
					model.timestamp = receiveBuffer.ReadInt();
					
					_info.requests.requests[model.requestId] = model;
				}
				
				_info.hearts.playerHearts = receiveBuffer.ReadInt();
				_info.hearts.state = receiveBuffer.ReadByte();
				_info.hearts.timestamp = receiveBuffer.ReadInt();
				// uid is not read from the buffer; it is copied from the hearts timestamp just
				// read.
				_info.hearts.uid = _info.hearts.timestamp;
				
				// A boolean says whether a hearts award block follows. When it is false, awards is
				// not assigned here and the next bytes are the help info.
				if(receiveBuffer.ReadBoolean()) {
					_info.hearts.awards = new ClanHeartsAward();
					_info.hearts.awards.uid = receiveBuffer.ReadInt();
					_info.hearts.awards.hearts = receiveBuffer.ReadInt();
					// The byte count argument is evaluated before the item list is parsed.
					_info.hearts.awards.awards = ItemUtils.fromBufferToList(
						receiveBuffer.ReadByte(), receiveBuffer);
				}
				
				_info.helpsInfo.helpsCount = receiveBuffer.ReadByte();
				_info.helpsInfo.timestampUpdate = receiveBuffer.ReadInt();
				// As with the hearts, uid is not read from the buffer; it is copied from
				// timestampUpdate.
				_info.helpsInfo.uid = _info.helpsInfo.timestampUpdate;
				_info.helpsInfo.requestState = receiveBuffer.ReadByte();
				_info.helpsInfo.requestTimestamp = receiveBuffer.ReadInt();
				// This is the last field. Every read above must consume exactly its bytes for
				// these values to line up.
				_info.helpsInfo.partyTimestamp = receiveBuffer.ReadInt();
			}
		}
	}
}
