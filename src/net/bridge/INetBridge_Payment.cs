/*
 * Payment calls: init yields shop states and bought records, Pay0 and Pay1 take a goodUid, and
 * ValidateAppPay takes a payInfo string. The two Beh queries take a payment id and a behaviorKey.
 * GetAction is a Signal that carries an int.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.proxy.payment;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_Payment : INetBridge
	{
		Signal<int> GetAction { get; }

		Promise<List<PayShopStateModel>, List<PayBoughtModel>> Init();

		Promise<List<PayBoughtModel>> Pay0(int goodUid);

		Promise<List<ItemPoint>> Pay1(int goodUid);

		Promise<int, int, List<ItemPoint>> ValidateAppPay(string payInfo);

		Promise<int> BehActualTime(int paymentId, string behaviorKey);

		Promise<bool> BehActualBuyed(int paymentId, string behaviorKey);
	}
}
