/*
 * Asks for the end time of one module's order: the module id goes out as a short and the single
 * int in the reply goes to COMPLETE listeners.
 */
using Brirerix.model.orders;
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.orders
{
	/**
	 * 506 ---- 2016.08.18 17:30 ----
	 * class   : SR_506_OrdersActualTime
	 *
	 * 跑腿，获取订单时间
	 *
	 * （from client）
	 * Short ModuleId
	 *
	 * （to client）
	 * Int Time // 结束时间
	 *
	 */
	public class SR_506_OrdersActualTime : SocketRequest_Adv
	{
		/// <summary>
		/// Zero until the reply has been read.
		/// </summary>
		private int _time;

		public org.osflash.signals.Promise<int> COMPLETE = new org.osflash.signals.Promise<int>();

		public SR_506_OrdersActualTime(int moduleId) : base(506)
		{
			_sendBuffer.WriteShort(moduleId);
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_time);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			_time = receiveBuffer.ReadInt();
		}
	}
}
