using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.model.proxy;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.recipes;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.parallel
{
	/// <summary>
	/// Starts a recipe in a free slot: its input is bought if missing and spent, and the slot works
	/// from now on; the server is only told.
	/// </summary>
	public class CmdParalCraftStart : ICommand
	{
		[Inject] public INetBridge_ParalCraft Srv;
		[Inject] public RecipesProxy RecipesProxy;
		[Inject] public ParalCraftSignals CraftSignals;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;
		[Inject] public IServerTime ServerTime;

		private ParalCraftObjectModel _craft;
		private int _slotIndex;
		private int _recipeId;
		private RectTransform _dropStartPosition;
		private ParalCraftSlotModel _slot;
		private RecipeInfo _recipeInfo;

		public ICommand Init(ParalCraftObjectModel craft, int slotIndex, int recipeId, RectTransform dropStartPosition)
		{
			_craft = craft;
			_slotIndex = slotIndex;
			_recipeId = recipeId;
			_dropStartPosition = dropStartPosition;
			return this;
		}

		public void execute()
		{
			_recipeInfo = RecipesProxy.GetRecipeInfo(_recipeId);
			if (_recipeInfo == null || !canStart()) return;
			ResourceCmds.CheckAndBuy(_recipeInfo.Input, NERTypes.CRAFT(_craft.Info.Id), start);
		}

		private bool canStart()
		{
			if (_craft == null || _craft.IsLocked || _craft.IsDestroyed) return false;
			_slot = _craft.OpenSlots?.Get(_slotIndex);
			return _slot != null && _slot.State == ParalCraftSlotState.WAITING;
		}

		private void start()
		{
			// Checked again: the slot may have been filled while the purchase was open.
			if (!canStart()) return;
			ResourceCmds.Process(_recipeInfo.Input, true, true);
			DropCmds.Minus(_recipeInfo.Input, _dropStartPosition);
			_slot.RecipeId = _recipeId;
			_slot.StartTimestamp = ServerTime.CurrentTime;
			_slot.State = ParalCraftSlotState.PROCESS;
			Srv.Start(_craft.Uid, _slotIndex, _recipeId);
			CraftSignals.SlotStateChanged.dispatch(_craft, _slot);
			CraftSignals.CraftStarted.dispatch(_craft, _slot);
		}
	}
}
