/*
 * For a working craft, finds the slot to time. It takes the processing slot, or else the first
 * waiting one. If that slot's recipe is already `DONE`, the task is finished at once; otherwise
 * the craft is added to the waiting list for that recipe.
 */
using System;
using Mivotix.Di;
using Brirerix.controller.crafting;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy;
using Glib.utils.commands;
using Brirerix.controller.recipes;

namespace Brirerix.controller.crafting
{
	[Obsolete]
	public class CmdCraftAddTimeHandler : Command {
		[Inject]
		public RecipesCmds RecipesCmds;
		[Inject]
		public RecipesProxy RecipesProxy;
		[Inject]
		public CraftingCmds CraftingCmds;

		private CraftObjectModel _craft;

		private CraftSlotModel _slot;

		public CmdCraftAddTimeHandler()
		{
		}

		public ICommand Init(CraftObjectModel craft)
		{
			_craft = craft;
			return this;
		}

		public override void execute()
		{
			base.execute();

			if (_craft == null || _craft.CraftState != CraftStates.WORK)
				return;

			_slot = _craft.GetProccesTask();
			if (_slot == null)
				_slot = _craft.GetFirstSlotByState(CraftSlotStates.Wait);
			// Throws when a working craft has neither a processing slot nor a waiting slot, or
			// when its recipe model is missing.
			if (_slot == null)
				throw new Exception("target slot not found craft.Uid=" + _craft.Uid + " craft.Id=" + _craft.CraftInfo.ObjectId);

			var recipeModel = RecipesProxy.GetRecipeModel(_slot.RecipeUid);
			if (recipeModel == null)
				throw new Exception("recipeModel == null! _slot.RecipeUid=" + _slot.RecipeUid);
			if (recipeModel.State == RecipesStates.DONE)
				CraftingCmds.FinishTask(_craft);
			else
				RecipesCmds.AddWaiting(_craft, recipeModel);
		}
	}
}
