/*
 * Requests the contents of the notice board and turns the reply into a list of NoticeData that
 * COMPLETE listeners receive on completion.
 */
using System;
using System.Collections.Generic;
using Glib.socket;
using Brirerix.modules.notice;

namespace Brirerix.net.sock.requests.data_request.notice
{
	/**
	 * 3400 ---- 2016.11.24 16:12 ----
	 * class   : SR_3400_NoticeInit
	 *
	 * 公示板，初始化
	 *
	 * （to client）
	 * Short $length
	 * list($length)
	 * {
	 *		Int targetId;
	 *		Byte type;
	 *		Int count;
	 * }
	 *
	 */
	public class SR_3400_NoticeInit : SocketRequest_Adv
	{
		private List<NoticeData> _notice_list;

		public org.osflash.signals.Promise<List<NoticeData>> COMPLETE = new org.osflash.signals.Promise<List<NoticeData>>();

		public SR_3400_NoticeInit() : base(3400)
		{
		}

		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_notice_list);
		}

		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// A new list is made for each reply, so a count of zero or below yields an empty list,
			// not null; _notice_list is null only if completion runs before any reply.
			_notice_list = new List<NoticeData>();
			var _length = receiveBuffer.ReadShort();
			while (_length > 0)
			{
				var notice = new NoticeData();
				notice.targetId = receiveBuffer.ReadInt();
				notice.type = receiveBuffer.ReadByte();
				notice.count = receiveBuffer.ReadInt();
				_notice_list.Add(notice);
				_length--;
			}
		}
	}
}
