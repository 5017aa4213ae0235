/*
 * Harvests a target slot and, while other slots are still Complete, keeps a UI interaction mode
 * active so that tapping those slots harvests them too. execute harvests the slot named by
 * targetSlotId, using the slot's node transform as the drop origin. It enters the mode only when
 * another Complete slot remains. ProcessTouch harvests the Complete slot under the touch and
 * returns true once no other ready slot is left.
 */
using Glib.utils.commands;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using Brirerix.inputs;
using Brirerix.model.proxy.craft;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.crafting
{
	
	[System.Obsolete]
	public class CmdCraftStartHarvestMode : ICommand, GameModeUiInteraction.IHandler
	{
		[Inject]
		public IGameModeManager GameModeManager;
		
		[Inject]
		public CraftingCmds CraftingCmds;
		
		private CraftObjectModel _craftObjectModel;
		private DndNode<CraftSlotModel>[] _slots;
		private int _pointerId;
		private int _targetSlotId;

		public CmdCraftStartHarvestMode()
		{
		}
        public ICommand Init(CraftObjectModel craftObjectModel, int targetSlotId, DndNode<CraftSlotModel>[] slots, int pointerId)
		{
			_craftObjectModel = craftObjectModel;
			_slots = slots;
			_targetSlotId = targetSlotId;
			// A pointer id of -1 is stored as 0, as in the add-task mode.
			_pointerId = ((pointerId == -1) ? 0 : pointerId);
			return this;
		}

		public void execute()
		{
			// The result is used without a null check, so the target slot id must exist on the
			// craft.
			CraftSlotModel slotById = _craftObjectModel.GetSlotById(_targetSlotId);
			CraftingCmds.Harvest(_craftObjectModel, slotById.LocalId, GetDropPosition(_targetSlotId));
			if (HasReadySlots(slotById))
			{
				GameModeManager.Set(GameModeId.UiInteraction, this);
			}
		}

		/// <summary>
		/// Linear search by LocalId. When no node matches it returns null, and the harvest then
		/// gets a null drop origin.
		/// </summary>
		private RectTransform GetDropPosition(int slotId)
		{
			DndNode<CraftSlotModel> dndNode = null;
			DndNode<CraftSlotModel>[] slots = _slots;
			foreach (DndNode<CraftSlotModel> dndNode2 in slots)
			{
				CraftSlotModel model = dndNode2.Model;
				if (model.LocalId == slotId)
				{
					dndNode = dndNode2;
					break;
				}
			}
			if (dndNode == null)
			{
				return null;
			}
			return dndNode.Transform;
		}

		/// <summary>
		/// The exclusion compares by reference, so only that exact slot model is skipped.
		/// </summary>
		private bool HasReadySlots(CraftSlotModel excludeSlotModel)
		{
			foreach (CraftSlotModel craftSlotModel in _craftObjectModel.Slots)
			{
				if (craftSlotModel != excludeSlotModel && craftSlotModel.State == CraftSlotStates.Complete)
				{
					return true;
				}
			}
			return false;
		}

		public int GetPointerId()
		{
			return _pointerId;
		}

		public void SetDraggableUiPosition(Vector2 p)
		{
		}

		public void OnModeDeactivate()
		{
		}

		public bool ProcessTouch(TouchData touchData)
		{
			// Touches are ignored while the craft is locked.
			if (_craftObjectModel.IsLocked)
			{
				return false;
			}
			DndNode<CraftSlotModel>[] slots = _slots;
			foreach (DndNode<CraftSlotModel> dndNode in slots)
			{
				CraftSlotModel model = dndNode.Model;
				if (model.State == CraftSlotStates.Complete && dndNode.ScreenRect.Contains(touchData.Position))
				{
					CraftingCmds.Harvest(_craftObjectModel, model.LocalId, GetDropPosition(model.LocalId));
					// Example: with two Complete slots, tapping one returns false and the mode
					// continues. Tapping the last one returns true.
					return !HasReadySlots(model);
				}
			}
			return false;
		}
	}
}
