using System;
using System.Collections.Generic;
using Glib.socket;
using Brirerix.model.orders;
using Brirerix.modules;

namespace Brirerix.net.sock.requests.data_request.orders
{
	/**
	 * 500 ---- 2016.06.28 15:02 ----
	 * class   : SR_500_OrdersInit
	 *
	 * 跑腿，初始化数据
	 *
	 * （from client） 无
	 *
	 * （to client）
	 * Bool Is_Access
	 * 如果否，结束
	 * Int time
	 * Short $length
	 * list($length)
	 * {
	 * 		Short id;
	 * 		Byte state;
	 * 		Int beginTime;
	 * 		Int endTime;
	 * 		Byte skipIn;
	 * 		Byte repeatIn;
	 * 		Short $length
	 * 		list($length)
	 * 		{
	 * 			Short id;
	 * 			Int count;
	 * 		}
	 * }
	 *
	 */
	public class SR_500_OrdersInit : SocketRequest_Adv
	{
		private IAccessableInfo _accessInfo;
		private int _timneStamp;

		public readonly org.osflash.signals.Promise<Dictionary<int, OrderStateModel>, IAccessableInfo, int> COMPLETE = new org.osflash.signals.Promise<Dictionary<int, OrderStateModel>, IAccessableInfo, int>();

		/// <summary>
		/// Created once per request, so entries with the same id overwrite earlier ones rather than
		/// adding duplicates.
		/// </summary>
		private readonly Dictionary<int, OrderStateModel> _slots = new Dictionary<int, OrderStateModel>();

		public SR_500_OrdersInit()
			: base(500)
		{
		}
		protected override void _handleComplete()
		{
			base._handleComplete();
			COMPLETE.dispatch(_slots, _accessInfo, _timneStamp);
		}
		protected override void _handle(ByteArray receiveBuffer)
		{
			base._handle(receiveBuffer);
			// 检查其能否打开
			_accessInfo = new AccessInfo();
			_accessInfo.isAccess = receiveBuffer.ReadBoolean();
			// 如果能打开
			if (_accessInfo.isAccess)
			{
				_timneStamp = receiveBuffer.ReadInt();// 倒计时
				var len = receiveBuffer.ReadShort();
				while (len > 0)
				{
					var info = OrderStateModel.fromBuffer(receiveBuffer);
					_slots[info.Id] = info;
					--len;
				}
			}
		}
	}
}
