/*
 * Wraps the server's order requests. Each method builds one numbered request object from its
 * arguments, passes it to the inherited _request, and returns that request's completion promise.
 * No state is kept here, so calls are independent. Any order between Init, Activate and the
 * per-module calls is left to the callers.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.orders;
using Brirerix.modules;
using Brirerix.net.sock.requests.data_request.orders;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public class NetBridge_Orders : NetBridge_Base, INetBridge_Orders
	{
		public Promise<Dictionary<int, OrderStateModel>, IAccessableInfo, int> Init()
		{
			return _request(new SR_500_OrdersInit()).COMPLETE;
		}

		public Promise<bool> Activate() 
		{
			return _request(new SR_501_OrdersActivate()).COMPLETE;
		}

		public Promise<bool> ControlActivate(int moduleId)
		{
			return _request(new SR_502_OrdersControlActivate(moduleId)).COMPLETE;
		}

		public Promise<OrderModel> GetOrder(int moduleId)
		{
			return _request(new SR_503_OrdersGetOrder(moduleId)).COMPLETE;
		}

		public Promise CompleteOrder(int moduleId)
		{
			// COMPLETE_BASE is the untyped promise, so completing an order reports only success or
			// failure and carries no value back.
			return _request(new SR_504_OrdersCompleteOrder(moduleId)).COMPLETE_BASE;
		}

		public Promise<int, int> DeclineOrder(int moduleId)
		{
			return _request(new SR_505_OrdersDeclineOrder(moduleId)).COMPLETE;
		}

		public Promise<int> ActualTime(int moduleId)
		{
			return _request(new SR_506_OrdersActualTime(moduleId)).COMPLETE;
		}

		public Promise<int, ItemPoint> SkipTime(int moduleId, ItemPoint cost)
		{
			return _request(new SR_507_OrdersSkipTime(moduleId, cost)).COMPLETE;
		}
		
		public Promise<List<ItemPoint>> GetAwards(int moduleId)
		{
			return _request(new SR_508_OrdersGetAwards(moduleId)).COMPLETE;
		}
	}
}
