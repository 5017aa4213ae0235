/*
 * Reconciles a working craft's current task with the server once its local timer has run out. The
 * craft must be unlocked and in `WORK`, with a processing slot whose recipe is `ACTIVE` and has no
 * time left. The command then drops the craft from the waiting list, locks it under "timeout" and
 * asks the server to end it. The reply decides whether the task is extended or finished.
 */
using System;
using Mivotix.Di;
using Brirerix.net;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.provider;
using Brirerix.net.bridge;
using Brirerix.controller.recipes;
using Glib.utils.commands;

using Brirerix.model.proxy.recipes;
using Brirerix.objects;
using Brirerix.utils;

using Brirerix.model.proxy.timers;

using Brirerix.confs;
using Brirerix.modules.resource;
using UnityEngine;
using Brirerix.controller.drop;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.storage;
using Brirerix.controller.timers;
using Brirerix.controller.sound;
using Brirerix.model.box;


namespace Brirerix.controller.crafting
{
	[Obsolete]
	public class CmdCraftActualTime : Command {
		[Inject]
		public INetBridge_Craft Srv;
		[Inject]
		public CraftingCmds CraftingCmds;
		[Inject]
		public RecipesProxy RecipesProxy;
		[Inject]
		public RecipesProvider RecipesProvider;
		[Inject]
		public RecipesCmds RecipesCmds;

		private CraftObjectModel _craft;

		private CraftSlotModel _slot;

		public CmdCraftActualTime()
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

			// A null craft, a locked craft or one not in `WORK` is left alone.
			if (_craft == null
			    || _craft.IsLocked
			    || _craft.CraftState != CraftStates.WORK
			    )
				return;
			_slot = _craft.GetProccesTask();
			if (_slot == null)
				return;


			var recipeModel = RecipesProxy.GetRecipeModel(_slot.RecipeUid);
			if (recipeModel == null || recipeModel.State != RecipesStates.ACTIVE)
				return;

			// A positive remaining time means the task is still running locally, so there is
			// nothing to reconcile yet.
			var timeRemain = RecipesProvider.GetTimeRemain(recipeModel.Uid);
			if (timeRemain > 0)
				return;

			RecipesCmds.RemoveWaiting(_craft);
			// The lock key "timeout" must match the one `_onActualTime` unlocks.
			_craft.Lock("timeout");
            Srv.End(_craft.Uid).addOnce(_onActualTime);
		}

		/// <summary>
		/// `lifetime` is the time the server says is still left on the task.
		/// </summary>
		private void _onActualTime(int lifetime)
		{
			_craft.Unlock("timeout");
			// The recipe is looked up again because it may have changed while the server request
			// was pending.
			var recipeModel = RecipesProxy.GetRecipeModel(_slot.RecipeUid);
			if (recipeModel == null || recipeModel.State != RecipesStates.ACTIVE)
				return;

			// A positive lifetime shifts the recipe's time by that amount and re-adds the time
			// handler. Zero or less finishes the task.
			if (lifetime > 0)
			{
				RecipesCmds.ActualTimeOffset(recipeModel.Uid, lifetime);
				CraftingCmds.AddTimeHandler(_craft);
			}
			else
				CraftingCmds.FinishTask(_craft);
		}
	}
}
