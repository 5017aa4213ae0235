/*
 * Balancer server calls, most addressed by module id: init, activation, orders, time queries and
 * paid skips, slot loading, handling, and award updates and collection. Pushed changes arrive
 * through UserBalancerUpdated, and per-user subscriptions are added and removed by gid.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.balancer;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_Balancer : INetBridge
	{
		Signal<int, BalancerModel> UserBalancerUpdated { get; }

		Promise<List<BalancerModel>> Init();

		Promise<int, bool> Activate(int moduleId);

		Promise<int, BalancerOrder> GetOrder(int moduleId);

		Promise<int, int> ActualTime(int moduleId);

		Promise<int, ItemPoint> SkipTime(int moduleId, ItemPoint cost);

		Promise<int, int, bool> LoadSlot(int moduleId, int slotIndex);

		Promise<int> StartHandle(int moduleId);

		Promise<int, List<BalancerAward>> UpdateAward(int moduleId);

		Promise<int, List<ItemPoint>, int, int> GetAward(int moduleId, int awardIndex);

		/// <summary>
		/// Unlike the calls above, this one takes a balancer model id and an index, not a module
		/// id.
		/// </summary>
		Promise<ItemPoint, List<ItemPoint>, int, int> ForceGetAward(int balancerModelId, int index);

		Promise<int, List<BalancerModel>> UserAddSubscription(int gid);

		Promise UserRemoveSubscription(int gid);
	}
}
