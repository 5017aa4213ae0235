/*
 * Bridges payment calls. Init, Pay0, Pay1 and ValidateAppPay send purchase and validation requests
 * through _request and return typed completion promises. The two Beh methods ask for the time and
 * the bought state for a payment id and behavior key. GetAction is a server callback, registered
 * lazily and exposed as a Signal<int>.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.proxy.payment;
using Brirerix.net.sock.requests.data_request;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public class NetBridge_Payment : NetBridge_Base, INetBridge_Payment
	{
		private SR_1100_PaymentGetAction _getAction;
		
		
		public Signal<int> GetAction
		{
			get
			{
				// Registration waits for the first read of GetAction. After that the stored
				// request is reused, so repeated reads add no further callbacks.
				if(_getAction == null)
				{
					_getAction = _registerCallback(new SR_1100_PaymentGetAction());
				}

				return _getAction.COMPLETE;
			}

		}


		public Promise<List<PayShopStateModel>, List<PayBoughtModel>> Init()
		{
			return _request<SR_107_PaymentInit>(new SR_107_PaymentInit()).COMPLETE;
		}

		public Promise<List<PayBoughtModel>> Pay0(int goodUid) 
		{
			return _request<SR_1102_Payment_HandlePaySocial>(new SR_1102_Payment_HandlePaySocial(goodUid)).COMPLETE;
		}
		

		public Promise<List<ItemPoint>> Pay1(int goodUid) 
		{
			return _request<SR_1103_Payment_HandlePayVirtual>(new SR_1103_Payment_HandlePayVirtual(goodUid)).COMPLETE;
		}
		

		public Promise<int, int, List<ItemPoint>> ValidateAppPay(string payInfo) 
		{
			return _request(new SR_1104_Payment_HandlePayGoogleApp(payInfo)).COMPLETE;
		}


		public Promise< int > BehActualTime(int paymentId, string behaviorKey)
		{
			return _request(new SR_1200_PaymentBActualTime(paymentId, behaviorKey)).COMPLETE;
		}
		
		
		public Promise< bool > BehActualBuyed(int paymentId, string behaviorKey)
		{
			return _request(new SR_1201_PaymentBActualBuyed(paymentId, behaviorKey)).COMPLETE;
		}
	}
}
