/*
 * Groups the craft command classes behind one object. Each method gets a command instance from the
 * injector, passes its arguments to that command's Init and calls execute immediately. The craft
 * commands use these methods to chain into one another: skip finishes tasks and re-adds time
 * handlers, and harvest mode calls Harvest for each tapped slot.
 */
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.confs.craft;
using Brirerix.model.proxy.craft;
using Brirerix.controller.utils;
using UnityEngine;

namespace Brirerix.controller.crafting
{
	
	[System.Obsolete]
	public class CraftingCmds
	{
		[Inject]
		public IInjector Injector;
		
		public CraftingCmds()
		{
		}

		public void StartCraft(CraftObjectModel craft)
		{
			Injector.GetInstance<CmdCraftStart>().Init(craft).execute();
		}

		/// <summary>
		/// asSkip defaults to false; the skip command passes true when a paid or free skip
		/// succeeds.
		/// </summary>
		public void FinishTask(CraftObjectModel craft, bool asSkip = false)
		{
			Injector.GetInstance<CmdCraftFinishTask>().Init(craft, asSkip).execute();
		}

		public void StartAddTaskMode(CraftObjectModel craftObjectModel, CraftItemInfo craftItemInfo, DndNode<CraftSlotModel>[] slots, int pointerId, Vector2 uiPosition)
		{
			Injector.GetInstance<CmdCraftStartAddTaskMode>().Init(craftObjectModel, craftItemInfo, slots, pointerId, uiPosition).execute();
		}

		public void AddTask(CraftObjectModel craft, int recipeId, RectTransform dropStartPosition)
		{
			Injector.GetInstance<CmdCraftAddTask>().Init(craft, recipeId, dropStartPosition).execute();
		}

		/// <summary>
		/// Takes a CraftObjectModel here, while CmdCraftSkip.Init accepts the base object type and
		/// checks it.
		/// </summary>
		public void Skip(CraftObjectModel craft, int slotId, RectTransform dropStartPosition)
		{
			Injector.GetInstance<CmdCraftSkip>().Init(craft, slotId, dropStartPosition).execute();
		}

		public void StartHarvestMode(CraftObjectModel craftObjectModel, int targetSlotId, DndNode<CraftSlotModel>[] slots, int pointerId)
		{
			Injector.GetInstance<CmdCraftStartHarvestMode>().Init(craftObjectModel, targetSlotId, slots, pointerId).execute();
		}

		/// <summary>
		/// Called both from a direct harvest and from the harvest-mode command for each tapped
		/// slot.
		/// </summary>
		public void Harvest(CraftObjectModel craft, int slotId, RectTransform dropStartPosition)
		{
			Injector.GetInstance<CmdCraftHarvest>().Init(craft, slotId, dropStartPosition).execute();
		}

		public void ActualTime(CraftObjectModel craft)
		{
			Injector.GetInstance<CmdCraftActualTime>().Init(craft).execute();
		}

		public void AddTimeHandler(CraftObjectModel craft)
		{
			Injector.GetInstance<CmdCraftAddTimeHandler>().Init(craft).execute();
		}

		public void BuySlot(CraftObjectModel craft, RectTransform dropStartPosition)
		{
			Injector.GetInstance<CmdCraftBuySlot>().Init(craft, dropStartPosition).execute();
		}

		public void CraftingClick(CraftObjectModel craft)
		{
			Injector.GetInstance<CmdCraftClick>().Init(craft).execute();
		}
	}
}
