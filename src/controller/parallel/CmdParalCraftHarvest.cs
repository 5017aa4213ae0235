/*
 * Collects a finished slot in two steps. execute checks the slot, takes the recipe output as the
 * awards and passes harvest to the storage check as its callback. harvest repeats the slot check,
 * requests the award from the server and hands the reply to the synchronizer. It then grants the
 * items locally, shows their drop and resets the slot to free.
 */
using System.Collections.Generic;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.recipes;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.parallel
{
	/// <summary>
	/// Collects a done slot once the storage has room: the recipe output is given at once and the
	/// slot is free again; the server's answer goes to the synchronizer.
	/// </summary>
	public class CmdParalCraftHarvest : ICommand
	{
		[Inject] public INetBridge_ParalCraft Srv;
		[Inject] public RecipesProxy RecipesProxy;
		[Inject] public ParalCraftSignals CraftSignals;
		[Inject] public StorageCmds StorageCmds;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;
		[Inject] public DropCallDataFactory DropCallDataFactory;
		[Inject] public ServerSynchronizer ServerSynchronizer;

		private ParalCraftObjectModel _craft;
		private int _slotIndex;
		private RectTransform _dropStartPosition;
		/// <summary>
		/// Refreshed from OpenSlots by each canHarvest call.
		/// </summary>
		private ParalCraftSlotModel _slot;
		/// <summary>
		/// The recipe output taken in execute; harvest uses it without reading the recipe again.
		/// </summary>
		private List<ItemPoint> _awards;

		public ICommand Init(ParalCraftObjectModel craft, int slotIndex, RectTransform dropStartPosition)
		{
			_craft = craft;
			_slotIndex = slotIndex;
			_dropStartPosition = dropStartPosition;
			return this;
		}

		public void execute()
		{
			if (!canHarvest()) return;
			RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(_slot.RecipeId);
			// Without recipe info there is nothing to give, so the slot stays done.
			if (recipeInfo == null) return;
			_awards = recipeInfo.Output;
			StorageCmds.CheckFullStorage(_awards, harvest);
		}

		private bool canHarvest()
		{
			if (_craft == null || _craft.IsLocked || _craft.IsDestroyed) return false;
			_slot = _craft.OpenSlots?.Get(_slotIndex);
			return _slot != null && _slot.State == ParalCraftSlotState.COMPLETE;
		}

		private void harvest()
		{
			// Checked again: the storage check may call back after the slot has changed.
			if (!canHarvest()) return;
			// The award request goes out before the local grant, and its reply handler is built
			// from the craft id and the expected awards.
			Srv.GetAward(_craft.Uid, _slotIndex).addOnce(ServerSynchronizer.SynchCraftHarvest(_craft.Info.Id, _awards));

			List<ItemPoint> items = ItemUtils.formatItems(_awards, true);
			ResourceCmds.Process(items, false, true);
			DropCmds.Plus(DropCallDataFactory.Plus(DropPlusCallTypes.CraftingAward, items, _dropStartPosition));
			// Reset to free: RecipeId -1 and StartTimestamp 0 stay until CmdParalCraftStart
			// overwrites both when this slot is started again.
			_slot.State = ParalCraftSlotState.WAITING;
			_slot.RecipeId = -1;
			_slot.StartTimestamp = 0;
			CraftSignals.SlotStateChanged.dispatch(_craft, _slot);
		}
	}
}
