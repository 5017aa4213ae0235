/*
 * Pays to finish a craft's running task early. execute requires the requested slot to be the
 * craft's current process task. It then either boosts directly when the skip is free or calls
 * ResourceCmds.CheckAndBuy with the cost and Boost as the callback. Boost re-validates, takes a
 * craft lock and a separate LockCmds lock, and sends the skip request. OnBoostResponse releases
 * both locks, then either re-adds time handling or deducts the price and finishes the task as a
 * skip.
 */
using System;
using Glib.utils.commands;
using Brirerix.controller.app;
using Brirerix.controller.drop;
using Brirerix.controller.recipes;
using Brirerix.controller.storage;
using Brirerix.gui;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.recipes;
using Brirerix.modules.resource;
using Brirerix.modules.storage.model;
using Brirerix.net.bridge;
using Brirerix.objects;
using Brirerix.model.provider;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.crafting
{
	
	[System.Obsolete]
	public class CmdCraftSkip : ICommand
	{
		[Inject]
		public ISkipProvider SkipProvider;
		
		[Inject]
		public IResourceCmds ResourceCmds;
		
		[Inject]
		public INetBridge_Craft Srv;
		
		[Inject]
		public RecipesProxy RecipesProxy;
		
		[Inject]
		public CraftingCmds CraftingCmds;
		
		[Inject]
		public CraftSignals CraftSignals;
		
		[Inject]
		public FlyMessageCmds FlyMessageCmds;
		
		[Inject]
		public IDropCmds DropCmds;
		
		[Inject]
		public RecipesCmds RecipesCmds;
		
		[Inject]
		public RecipesProvider RecipesProvider;
		
		[Inject]
		public ILockCmds LockCmds;
		
		CraftObjectModel _craft;
		int _slotId;
		int _lockId;
		RecipeModel _recipeModel;
		private RectTransform _dropStartPosition;
        /// <summary>
        /// Accepts the base object type, so a non-craft object is rejected here with an exception
        /// rather than failing at a later use.
        /// </summary>
        public ICommand Init(BrirerixObjectModel objectModel, int slotId, RectTransform dropStartPosition)
		{
			if(!(objectModel is CraftObjectModel))
			{
				throw new ArgumentException("!(objectModel is CraftObjectModel)");
			}
			_slotId = slotId;
			_craft = (CraftObjectModel)objectModel;
			_dropStartPosition = dropStartPosition;
			return this;
		}

		public void execute()
		{
			if (_craft.IsDestroyed)
			{
				return;
			}
			if (_craft.IsLocked)
			{
				return;
			}
			CraftSlotModel proccesTask = _craft.GetProccesTask();
			// A skip is only accepted for the slot currently being processed. Any other slot id
			// returns quietly.
			if (proccesTask == null || proccesTask.LocalId != _slotId)
			{
				return;
			}
			_recipeModel = RecipesProxy.GetRecipeModel(proccesTask.RecipeUid);
			RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(_recipeModel.RecipeId);
			// The remaining time is the input for the skip cost below.
			int timeRemain = RecipesProvider.GetTimeRemain(_recipeModel.Uid);
			if (SkipProvider.IsFreeSkip(recipeInfo.SkipId))
			{
				Boost();
			}
			else
			{
				ItemPoint skipCost = SkipProvider.GetSkipCost(timeRemain, recipeInfo.SkipId);
				ResourceCmds.CheckAndBuy(skipCost, NERTypes.CRAFT_BOOST(_craft.Info.Id), Boost);
			}
		}

		private void Boost()
		{
			if (_craft.IsDestroyed)
			{
				return;
			}
			if (_craft.IsLocked)
			{
				return;
			}
			// Boost can run later through the purchase callback, so it checks again and compares
			// the recipe uid captured in execute with the current process task, leaving if the
			// task has changed.
			CraftSlotModel proccesTask = _craft.GetProccesTask();
			if (proccesTask == null || _recipeModel.Uid != proccesTask.RecipeUid)
			{
				return;
			}
			RecipesCmds.RemoveWaiting(_craft);
			RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(_recipeModel.RecipeId);
			int timeRemain = RecipesProvider.GetTimeRemain(_recipeModel.Uid);
			// The cost is recomputed from the current remaining time rather than reused from
			// execute.
			ItemPoint skipCost = SkipProvider.GetSkipCost(timeRemain, recipeInfo.SkipId);
			_craft.Lock("skip");
			_lockId = LockCmds.Lock();
			// For a free skip the request is sent without awaiting a reply. The response is
			// produced locally with zero lifetime and ResID.ZeroDiamonds, so the success branch
			// runs immediately.
			if (SkipProvider.IsFreeSkip(recipeInfo.SkipId))
			{
				Srv.Skip(_craft.Uid, skipCost);
				OnBoostResponse(0, ResID.ZeroDiamonds);
			}
			else
			{
				Srv.Skip(_craft.Uid, skipCost).addOnce(OnBoostResponse);
			}
		}

		private void OnBoostResponse(int lifetime, ItemPoint price)
		{
			LockCmds.Unlock(_lockId, true);
			_craft.Unlock("skip");
			// A positive lifetime takes the failure path: the SkipFail message is shown, the
			// recipe timer is offset by that lifetime, the time handler is re-added, and no price
			// is processed.
			if (lifetime > 0)
			{
				FlyMessageCmds.FlyMessage(new TextData
				{
					TextLink = "FlyMessage.SkipFail"
				});
				RecipesCmds.ActualTimeOffset(_recipeModel.Uid, lifetime);
				CraftingCmds.AddTimeHandler(_craft);
				return;
			}
			// On success the price is processed and shown as a minus drop before the task is
			// finished with asSkip set to true.
			ResourceCmds.Process(price, true);
			DropCmds.Minus(price.toVector(), _dropStartPosition);
			CraftSignals.SKIP.dispatch(_craft);
			CraftingCmds.FinishTask(_craft, true);
		}
	}
}
