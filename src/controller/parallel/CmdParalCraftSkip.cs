/*
 * Finishes a working slot early for a price based on the time left. canSkip fills _slot and
 * _recipeInfo, and execute offers the price through CheckAndBuy. skip checks again, locks the
 * craft and the input, and sends the server a freshly computed cost. onSkip releases both locks,
 * then either moves the timer to the server's time or spends the returned cost and marks the slot
 * done.
 */
using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.app;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.provider;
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
	/// Pays to finish a working slot at once; the price follows the time left.
	/// </summary>
	public class CmdParalCraftSkip : ICommand
	{
		[Inject] public INetBridge_ParalCraft Srv;
		[Inject] public RecipesProxy RecipesProxy;
		[Inject] public ParalCraftSignals CraftSignals;
		[Inject] public ISkipProvider SkipProvider;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;
		[Inject] public ILockCmds LockCmds;
		[Inject] public IServerTime ServerTime;

		private ParalCraftObjectModel _craft;
		private int _slotIndex;
		private RectTransform _dropStartPosition;
		private ParalCraftSlotModel _slot;
		private RecipeInfo _recipeInfo;
		/// <summary>
		/// Id from LockCmds.Lock, handed back in onSkip.
		/// </summary>
		private int _lockId;

		public ICommand Init(ParalCraftObjectModel craft, int slotIndex, RectTransform dropStartPosition)
		{
			_craft = craft;
			_slotIndex = slotIndex;
			_dropStartPosition = dropStartPosition;
			return this;
		}

		public void execute()
		{
			if (!canSkip()) return;
			ResourceCmds.CheckAndBuy(getCost(), NERTypes.CRAFT_SKIP(_craft.Info.Id), skip);
		}

		private bool canSkip()
		{
			if (_craft == null || _craft.IsLocked || _craft.IsDestroyed) return false;
			_slot = _craft.OpenSlots?.Get(_slotIndex);
			if (_slot == null || _slot.State != ParalCraftSlotState.PROCESS) return false;
			_recipeInfo = RecipesProxy.GetRecipeInfo(_slot.RecipeId);
			return _recipeInfo != null;
		}

		private ItemPoint getCost()
		{
			// Computed from the time left at each call, so the cost sent in skip can differ from
			// the one offered in execute.
			return SkipProvider.GetSkipCost(_recipeInfo.GetTimeRemain(_slot.StartTimestamp, ServerTime.CurrentTime), _recipeInfo.SkipId);
		}

		private void skip()
		{
			// Checked again: the slot may have finished while the purchase was open.
			if (!canSkip()) return;
			// The craft and the global lock are both held until the server answers; while the
			// craft is locked, canSkip and the other craft commands return false.
			_craft.Lock("Skip");
			_lockId = LockCmds.Lock();
			Srv.Skip(_craft.Uid, _slotIndex, getCost()).addOnce(onSkip);
		}

		private void onSkip(int time, ItemPoint cost)
		{
			// Both locks are released before either outcome is handled.
			LockCmds.Unlock(_lockId);
			_craft.Unlock("Skip");
			// Time left means the skip was refused; the slot's timer is set to the server's value.
			if (time > 0)
			{
				// Example: a recipe time of 600 with 100 left at current time 10000 gives start
				// 10000 - 600 + 100 = 9500, so 500 have passed and 100 remain.
				_slot.StartTimestamp = ServerTime.CurrentTime - _recipeInfo.Time + time;
				CraftSignals.SlotTimeOffset.dispatch(_craft, _slot);
				return;
			}
			// The cost returned by the server is spent, not the one computed locally.
			ResourceCmds.Process(cost, true, true);
			DropCmds.Minus(cost.toVector(), _dropStartPosition);
			_slot.State = ParalCraftSlotState.COMPLETE;
			CraftSignals.SlotStateChanged.dispatch(_craft, _slot);
		}
	}
}
