/*
 * Gives the rest of the game one entry point for parallel crafting. Each method asks the injector
 * for the matching command or the service, calls its Init with the given arguments where it has
 * one, and runs it at once, so callers never build commands themselves. The craft object model and
 * a slot index identify the target, and the RectTransform arguments are passed through as the
 * on-screen start point for drops.
 */
using Brirerix.controller.crafting;
using Brirerix.controller.utils;
using Brirerix.model.proxy.parallel;
using Mivotix.Di;

namespace Brirerix.controller.parallel
{
	public class ParalCraftCmds
	{
		[Inject] public IInjector Injector;

		public void StartService()
		{
			// Activate subscribes the service to object and slot signals, and Destroy on the same
			// instance removes them.
			Injector.GetInstance<ParalCraftService>().Activate();
		}

		public void ShowWindow(ParalCraftObjectModel objectModel)
		{
			Injector.GetInstance<CmdShowParalCraftWindow>().Init(objectModel).execute();
		}

		public void LoadViewAnim()
		{
			Injector.GetInstance<CmdSlotLoadViewAnim>().Init().execute();
		}

		/// <summary>
		/// pointerId defaults to -1; CmdParalCraftStartMode maps that value to pointer 0.
		/// </summary>
		public void StartCraftMode(ParalCraftObjectModel craft, confs.craft.CraftItemInfo craftItemInfo,
			DndNode<ParalCraftSlotModel>[] slots, int pointerId = -1)
		{
			Injector.GetInstance<CmdParalCraftStartMode>().Init(craft, craftItemInfo, slots, pointerId).execute();
		}

		public void StartCraft(ParalCraftObjectModel craft, int slotIndex, int recipeId, UnityEngine.RectTransform dropStartPosition)
		{
			// Used by the drag mode both for taps and for drops on a free slot.
			Injector.GetInstance<CmdParalCraftStart>().Init(craft, slotIndex, recipeId, dropStartPosition).execute();
		}

		public void Skip(ParalCraftObjectModel craft, int slotIndex, UnityEngine.RectTransform dropStartPosition)
		{
			Injector.GetInstance<CmdParalCraftSkip>().Init(craft, slotIndex, dropStartPosition).execute();
		}

		public void StartHarvestMode(ParalCraftObjectModel craft, int targetSlotIndex, DndNode<ParalCraftSlotModel>[] slots, int pointerId= -1)
		{
			Injector.GetInstance<CmdParalCraftHarvestMode>().Init(craft, targetSlotIndex, slots, pointerId).execute();
		}

		public void Harvest(ParalCraftObjectModel craft, int slotIndex, UnityEngine.RectTransform dropStartPosition)
		{
			Injector.GetInstance<CmdParalCraftHarvest>().Init(craft, slotIndex, dropStartPosition).execute();
		}
		
		/// <summary>
		/// ParalCraftService calls this when a slot's local timer runs out.
		/// </summary>
		public void ActualTime(ParalCraftObjectModel craft, int slotIndex)
		{
			Injector.GetInstance<CmdParalCraftActualTime>().Init(craft, slotIndex).execute();
		}

		public void BuySlot(ParalCraftObjectModel craft, int slotIndex, UnityEngine.RectTransform dropStartPosition)
		{
			Injector.GetInstance<CmdParalCraftBuySlot>().Init(craft, slotIndex, dropStartPosition).execute();
		}
	}
}
