/*
 * Sends request 3101 with an empty payload to activate the bots and passes the single boolean in
 * the reply, which says whether activation worked, to COMPLETE listeners.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request
{
	/**
	 * 3101 ---- 2016.11.15 17:51 ----
	 * class   : SR_3101_MetaBotsActivate
	 *
	 * 机器人，激活
	 *
	 * （to client）
	 * Bool Is_Access	// 看下激活成功了没
	 *
	 */
	public class SR_3101_MetaBotsActivate : SocketRequest_Adv
	{
		/// <summary>
		/// False until a reply has been read.
		/// </summary>
		private bool _isAccess;

		public org.osflash.signals.Promise<bool> COMPLETE = new org.osflash.signals.Promise<bool>();

		public SR_3101_MetaBotsActivate() : base(3101)
		{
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
