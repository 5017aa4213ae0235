/*
 * Party server calls: init, activation, fetching orders, respawn and order-time queries, skipping
 * for an ItemPoint cost, completing slots and orders, claiming awards and declining.
 * PartyUserUpdated pushes an int with a PartyInfo, and subscriptions are added and removed by gid.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.party.data;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_Party : INetBridge
	{
		Signal<int, PartyInfo> PartyUserUpdated { get; }

		Promise<PartyInfo> Init();

		Promise<bool> Activate();

		Promise<int, int, PartyOrderInfo> GetOrders();

		Promise<int, PartyOrderInfo> ActualRespawn();

		Promise<ItemPoint, PartyOrderInfo> Skip(ItemPoint cost);

		Promise<bool> SlotComplete(int slotIndex);

		Promise<int, int, List<ItemPoint>> ActualOrderTime();

		Promise<List<ItemPoint>> OrderComplete();

		Promise<List<ItemPoint>> GetAward();

		Promise OrderDecline();

		Promise<int, PartyInfo> UserAddSubscription(int gid);

		Promise UserRemoveSubscription(int gid);
	}
}
