/*
 * Serial-craft bridge keyed by uid: buying slots, adding recipe tasks and starting return nothing,
 * while products, actual time and time skips return promises.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.net.bridge;
using Brirerix.objects.cmds;

using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_SerialCraft : INetBridge
	{
		void BuySlot(int uid);
		void AddTask(int uid,int recipeId);
		
		Promise<List<ItemPoint>> GetProducts(int uid, int recipeId, int index);

		void Start(int uid);

		Promise<int> ActualTime(int uid);

		Promise<int,ItemPoint> SkipTime(int uid, ItemPoint cost);
	}
}
