/*
 * ParalCraft server calls addressed by uid and slot index: starting with a recipe, skipping for a
 * cost, querying time, collecting awards and buying a slot. Start and BuySlot return void.
 */
using System.Collections.Generic;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_ParalCraft : INetBridge
	{
		void Start(int uid, int slotIndex, int recipeId);

		Promise<int, ItemPoint> Skip(int uid, int slotIndex, ItemPoint cost);

		Promise<int> ActualTime(int uid, int slotIndex);

		Promise<List<ItemPoint>> GetAward(int uid, int slotIndex);

		void BuySlot(int uid, int slotIndex);
	}
}
