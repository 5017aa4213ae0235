/*
 * Removes one notice by writing its uid as an int and passes the boolean in the reply to COMPLETE
 * listeners on completion.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.notice
{
	/**
	 * 3402 ---- 2016.11.24 16:14 ----
	 * class   : SR_3402_NoticeRemove
	 *
	 * 公示板，移除
	 *
	 * （from client）
	 * Int noticeUid
	 *
	 * （to client）
	 * Bool Is_Access
	 *
	 */
	public class SR_3402_NoticeRemove : SocketRequest_Adv
	{
		/// <summary>
		/// Stays false until _handle has read the reply, so an early completion reports failure.
		/// </summary>
		private bool _isAccess;

		public org.osflash.signals.Promise<bool> COMPLETE = new org.osflash.signals.Promise<bool>();

		public SR_3402_NoticeRemove(int noticeUid) : base(3402)
		{
			_sendBuffer.WriteInt(noticeUid);
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_isAccess);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_isAccess = receiveBuffer.ReadBoolean();
		}
	}
}
