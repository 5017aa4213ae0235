/*
 * Adds a notice: the constructor writes the notice's target id as an int, its type as a byte and
 * its count as an int, and the reply's boolean reports success to COMPLETE listeners.
 */
using System;
using Glib.socket;
using Brirerix.modules.notice;

namespace Brirerix.net.sock.requests.data_request.notice
{
	/**
	 * 3401 ---- 2016.11.24 16:13 ----
	 * class   : SR_3401_NoticeAdd
	 *
	 * 公示板，添加
	 *
	 * （from client）
	 * Int targetId
	 * Byte type
	 * Int count
	 *
	 * （to client）
	 * Bool Is_Access
	 *
	 */
	public class SR_3401_NoticeAdd : SocketRequest_Adv
	{
		private bool _isAccess;

		public org.osflash.signals.Promise<bool> COMPLETE = new org.osflash.signals.Promise<bool>();

		/// <summary>
		/// A null notice throws a NullReferenceException here in the constructor.
		/// </summary>
		public SR_3401_NoticeAdd(NoticeData notice) : base(3401)
		{
			_sendBuffer.WriteInt(notice.targetId);
			_sendBuffer.WriteByte(notice.type);
			_sendBuffer.WriteInt(notice.count);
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
