/*
 * Box crafting server calls: Init and Activate, plus per-slot calls addressed by slot index and
 * box id that start, query, skip for an ItemPoint cost, force-start and collect a craft.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.box;
using org.osflash.signals;

namespace Brirerix.net.bridge
{
	public interface INetBridge_Box : INetBridge
	{
		Promise<bool, int, List<BoxSlotModel>> Init();

		Promise<bool> Activate();

		Promise<bool> StartCraft(int slotIndex, int boxId);

		Promise<int> ActualCraft(int slotIndex, int boxId);

		Promise<int, ItemPoint> SkipCraft(int slotIndex, int boxId, ItemPoint cost);

		Promise<ItemPoint> ForseStartCraft(int slotIndex, int boxId);

		Promise<List<ItemPoint>> Collect(int slotIndex, int boxId);
	}
}
