/*
 * Adds a recipe task to a craft. `execute` throws if the craft has no free slot, skips a locked
 * craft, and hands the recipe input to `CheckAndBuy` with `_execute` as the callback. `_execute`
 * repeats the slot and lock checks before deducting resources. It then sends `AddTask`, whose
 * reply goes to `ServerSynchronizer`, and applies the task locally through `_addTaskComplete`
 * right away.
 */
using System;
using Brirerix.controller.drop;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.storage;
using Brirerix.modules.resource;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.provider;
using Brirerix.net.bridge;
using Brirerix.controller.crafting;
using Brirerix.controller.recipes;
using Glib.utils.commands;
using UnityEngine;
using Brirerix.objects;
using Brirerix.controller.sound;
using Brirerix.model.box;

namespace Brirerix.controller.crafting
{
	[Obsolete]
	public class CmdCraftAddTask : ICommand {
		[Inject]
		public IResourceCmds ResourceCmds;
		[Inject]
		public RecipesProxy RecipesProxy;
		[Inject]
		public INetBridge_Craft Srv;
		[Inject]
		public CraftSignals CraftSignals;
		[Inject]
		public CraftingCmds CraftingCmds;
		[Inject]
		public IDropCmds DropCmds;
		[Inject]
		public RecipesCmds RecipesCmds;
		[Inject]
		public ISoundCmds SoundCmds;
		[Inject]
		public SoundProvider SoundProvider;
		[Inject]
		public ServerSynchronizer ServerSynchronizer;
		[Inject]
		public TimersUidProxy TimersUidProxy;


		private CraftObjectModel _craft;

		private int _recipeId;

		private RectTransform _dropStartPosition;

		public CmdCraftAddTask()
		{
		}

		public ICommand Init(CraftObjectModel craft, int recipeId, RectTransform dropStartPosition)
		{
			_craft = craft;
			_recipeId = recipeId;
			_dropStartPosition = dropStartPosition;
			return this;
		}

		public void execute()
		{
			if (!_craft.HasFreeSlot)
			{
				// Having no free slot is treated as a caller error, so it throws instead of
				// returning.
				throw new Exception(string.Format("!_craft.HasFreeSlot _craft.id={0} _craft.uid={1}", _craft.Info.Id, _craft.Uid));
			}
			if (_craft.IsLocked)
				return;

			var recipe = RecipesProxy.GetRecipeInfo(_recipeId);
			ResourceCmds.CheckAndBuy(recipe.Input, NERTypes.CRAFT(_craft.Info.Id), _execute);
		}

		
		private void _execute()
		{
			// Checked again because the craft may have filled up or been locked before the
			// purchase callback ran.
			if (!_craft.HasFreeSlot)
				return;
			if (_craft.IsLocked)
				return;
			
			_craft.Lock("CmdCraftAddTask");
			var recipe = RecipesProxy.GetRecipeInfo(_recipeId);

			// resource
			ResourceCmds.Process(recipe.Input, true, true);
			// `DropCmds.Minus` receives the same recipe input with `_dropStartPosition`.
			DropCmds.Minus(recipe.Input, _dropStartPosition);

			var recipeId = recipe.Id;
			// A new uid is taken here and used both for the server synchronizer and for the local
			// recipe, so the two refer to the same task.
			var recipeUid = TimersUidProxy.NextUidInc();

			Srv.AddTask(_craft.Uid, recipe.Id).addOnce(ServerSynchronizer.SynchCraftAssTask(_craft.Info.Id, recipeId, recipeUid));

			_addTaskComplete(recipeId, recipeUid);
		}

		private void _addTaskComplete(int recipeId, int recipeUid)
		{
			_craft.Unlock("CmdCraftAddTask");

			// The task goes into the first empty slot and starts in `Wait`. Signals fire only
			// after the recipe is registered under the new uid.
			var slot = _craft.GetFirstSlotByState(CraftSlotStates.Empty);
			slot.RecipeUid = recipeUid;
			slot.State = CraftSlotStates.Wait;
			RecipesCmds.AddRecipe(recipeUid, recipeId, 0, -1);
			CraftSignals.ADD_TASK.dispatch(_craft, slot);
			CraftSignals.SLOT_STATE_CHANGED.dispatch(_craft, slot);


			// Only an idle craft (`WAIT`) plays the start sound and starts crafting. A craft
			// already working keeps the new task queued.
			if (_craft.CraftState == CraftStates.WAIT)
			{
				SoundCmds.Play(SoundProvider.GetCraftStart(_craft.Info.Id));
				CraftingCmds.StartCraft(_craft);
			}
		}
	}
}
