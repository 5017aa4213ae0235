using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using Brirerix.inputs;
using Brirerix.model.proxy.parallel;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.parallel
{
	/// <summary>
	/// Harvests the tapped slot, then stays in touch mode while other slots are done so they can be
	/// collected by swiping over them.
	/// </summary>
	public class CmdParalCraftHarvestMode : ICommand, GameModeUiInteraction.IHandler
	{
		[Inject] public IGameModeManager GameModeManager;
		[Inject] public ParalCraftCmds ParalCraftCmds;

		private ParalCraftObjectModel _craft;
		private int _targetSlotIndex;
		private DndNode<ParalCraftSlotModel>[] _slots;
		private int _pointerId;

		public ICommand Init(ParalCraftObjectModel craft, int targetSlotIndex, DndNode<ParalCraftSlotModel>[] slots, int pointerId)
		{
			_craft = craft;
			_targetSlotIndex = targetSlotIndex;
			_slots = slots;
			_pointerId = pointerId != -1 ? pointerId : 0;
			return this;
		}

		public void execute()
		{
			ParalCraftSlotModel target = _craft.OpenSlots?.Get(_targetSlotIndex);
			if (target == null) return;
			ParalCraftCmds.Harvest(_craft, _targetSlotIndex, getDropPosition(_targetSlotIndex));
			// The harvested slot is left out: its state may not have changed yet while the storage
			// check is pending.
			if (hasReadySlots(target)) GameModeManager.Set(GameModeId.UiInteraction, this);
		}

		private RectTransform getDropPosition(int slotIndex)
		{
			foreach (DndNode<ParalCraftSlotModel> node in _slots)
			{
				if (node?.Model != null && node.Model.Index == slotIndex) return node.Transform;
			}
			return null;
		}

		private bool hasReadySlots(ParalCraftSlotModel exclude)
		{
			foreach (ParalCraftSlotModel slot in _craft.OpenSlots.Values)
			{
				if (slot != exclude && slot.State == ParalCraftSlotState.COMPLETE) return true;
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
			if (_craft.IsLocked) return false;
			foreach (DndNode<ParalCraftSlotModel> node in _slots)
			{
				ParalCraftSlotModel slot = node?.Model;
				if (slot != null && slot.State == ParalCraftSlotState.COMPLETE && node.ScreenRect.Contains(touchData.Position))
				{
					ParalCraftCmds.Harvest(_craft, slot.Index, node.Transform);
					// True ends the mode once no other done slot is left.
					return !hasReadySlots(slot);
				}
			}
			return false;
		}
	}
}
