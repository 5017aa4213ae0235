/*
 * Collects the finished output of one craft slot. Init resolves the slot from the craft model.
 * execute checks that the craft is usable and the slot is Complete, looks up the recipe output,
 * and hands it to the storage check with harvest as the continuation. harvest locks the craft and
 * sends the award request with a server-synchronization handler attached. It then applies the
 * result locally at once through OnProfitReceived, which grants the items, moves the emptied slot
 * behind the last occupied slot and raises the slot signals.
 */
using System;
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.recipes;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.sound;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.objects;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.crafting
{
	
	[System.Obsolete]
	public class CmdCraftHarvest : ICommand
	{
		[Inject]
		public StorageCmds StorageCmds;
		
		[Inject]
		public RecipesProxy RecipesProxy;
		
		[Inject]
		public INetBridge_Craft Srv;
		
		[Inject]
		public CraftSignals CraftSignals;
		
		[Inject]
		public IDropCmds DropCmds;
		
		[Inject]
		public IResourceCmds ResourceCmds;
		
		[Inject]
		public BrirerixObjectSignals BrirerixObjectSignals;
		
		[Inject]
		public RecipesCmds RecipesCmds;
		
		[Inject]
		public ISoundCmds SoundCmds;
		
		[Inject]
		public DropCallDataFactory dropCallDataFactory;
		
		[Inject]
		public ServerSynchronizer ServerSynchronizer;
		
		int _slotId;
		CraftObjectModel _craft;
		CraftSlotModel _slot;
		private RectTransform _dropStartPosition;
		private List<ItemPoint> _awards;

		public CmdCraftHarvest()
		{
		}
        public ICommand Init(CraftObjectModel craftObjectModel, int slotId, RectTransform dropStartPosition)
		{
			_dropStartPosition = dropStartPosition;
			_slotId = slotId;
			_craft = craftObjectModel;
			// The slot is resolved only once, here, so execute works with this model even if the
			// craft's slot list changes afterwards.
			_slot = _craft.GetSlotById(slotId);
			return this;
		}

		public void execute()
		{
			// A null, locked or destroyed craft is ignored without error. A missing or unfinished
			// slot throws, because it is a request to harvest something that cannot be harvested.
			if (_craft == null)
			{
				return;
			}
			if (_craft.IsLocked)
			{
				return;
			}
			if (_craft.IsDestroyed)
			{
				return;
			}
			if (_slot == null)
			{
				throw new Exception(string.Format("_slot not found. _slotId={0}", _slotId));
			}
			if (_slot.State != CraftSlotStates.Complete)
			{
				throw new Exception(string.Format("_slot.State != CraftSlotStates.COMPLETE _slot.State={0}", _slot.State));
			}
			RecipeModel recipeModel = RecipesProxy.GetRecipeModel(_slot.RecipeUid);
			if (recipeModel == null)
			{
				throw new Exception(string.Format("recipeModel not found. uid:{0}", _slot.RecipeUid));
			}
			RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(recipeModel.RecipeId);
			_awards = recipeInfo.Output;
			// The awards are kept in a field because harvest is handed over as a callback with no
			// arguments.
			StorageCmds.CheckFullStorage(_awards, harvest);
		}

		private void harvest()
		{
			// Checked again because harvest runs as a callback from the storage check rather than
			// directly from execute.
			if (_craft.IsLocked || _craft.IsDestroyed)
			{
				return;
			}
			// The lock key "Harvest" must match the Unlock call in OnProfitReceived, or the craft
			// stays locked.
			_craft.Lock("Harvest");
			// The synchronizer handler runs when the server replies. The local update below does
			// not wait for that reply.
			Srv.GetAward(_craft.Uid, _slot.RecipeUid).addOnce(ServerSynchronizer.SynchCraftHarvest(_craft.Info.Id, _awards));
			OnProfitReceived(_awards);
		}

		private void OnProfitReceived(List<ItemPoint> items)
		{
			if (_craft == null || _craft.IsDestroyed)
			{
				return;
			}
			_craft.Unlock("Harvest");
			items = ItemUtils.formatItems(items, true);
			DropCmds.Plus(dropCallDataFactory.Plus(DropPlusCallTypes.CraftingAward, items, _dropStartPosition));
			ResourceCmds.Process(items, false, true);
			RecipesCmds.CollectRecipe(_slot.RecipeUid);
			// The harvested slot is removed and then reinserted right after the last non-Empty
			// slot. Example: [harvested, Process, Wait, Empty] becomes [Process, Wait, Empty]. The
			// scan finds index 1, so num = 2 and the slot returns at index 2. If all remaining
			// slots are Empty, num stays 0 and the slot goes first.
			_craft.Slots.Remove(_slot);
			int num = 0;
			for (int i = _craft.Slots.Count - 1; i >= 0; i--)
			{
				if (_craft.Slots[i].State != CraftSlotStates.Empty)
				{
					num = i + 1;
					break;
				}
			}
			SoundCmds.Play("craft_harvest");
			_craft.Slots.Insert(num, _slot);
			_slot.State = CraftSlotStates.Empty;
			CraftSignals.HARVEST.dispatch(_craft, _slot);
			BrirerixObjectSignals.OnGetProfit.dispatch(_craft);
			Debug.Log(string.Format("CmdCraftHarvest:: OnCraftCollectSlot _slotId={0}", _slotId));
			CraftSignals.SlotCollected.dispatch(_craft, _slot);
			CraftSignals.SLOT_STATE_CHANGED.dispatch(_craft, _slot);
			// Indices 0 through num inclusive are reported, which covers the reinserted slot and
			// every slot that shifted up to fill its old place.
			for (int j = 0; j <= num; j++)
			{
				CraftSignals.SLOT_MODEL_CHANGED.dispatch(_craft, j);
			}
		}
	}
}
