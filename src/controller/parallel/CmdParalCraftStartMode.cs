/*
 * Runs the drag step of starting a parallel craft: execute shows a drag icon for the recipe's
 * result and hands touch input to this object through the UI interaction game mode. Each
 * ProcessTouch call either treats a short, nearly still touch as a tap that fills the first free
 * slot, or starts the craft in a free slot under the pointer while dragging. Releasing over a busy
 * slot that this drag did not fill shows an "already working" message. Init must run before
 * execute, and leaving the mode closes the icon and signals that the add-task mode has finished.
 */
using System.Collections.Generic;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.confs.craft;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using Brirerix.gui.controls.hints;
using Brirerix.gui.core;
using Brirerix.inputs;
using Brirerix.model.provider;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.parallel;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.parallel
{
	public class CmdParalCraftStartMode : ICommand, GameModeUiInteraction.IHandler
	{
		[Inject] public GameModeSignals GameModeSignals;
		[Inject] public IGameModeManager GameModeManager;
		[Inject] public ParalCraftCmds ParalCraftCmds;
		[Inject] public RecipesProvider RecipesProvider;
		[Inject] public DndIconCtrl DndIconCtrl;
		[Inject] public AppContext AppContext;
		[Inject] public FlyMessageCmds FlyMessageCmds;

		private ParalCraftObjectModel _craftObjectModel;
		private CraftItemInfo _craftItemInfo;
		private DndNode<ParalCraftSlotModel>[] _slots;
		private List<ParalCraftSlotModel> _processedModels;
		private int _pointerId;
		private float _startTime;

		public ICommand Init(
			ParalCraftObjectModel craftObjectModel,
			CraftItemInfo craftItemInfo,
			DndNode<ParalCraftSlotModel>[] slots,
			int pointerId)
		{
			_craftObjectModel = craftObjectModel;
			_craftItemInfo = craftItemInfo;
			_slots = slots;

			// Slots this drag has already filled; a slot goes in when its craft starts, so
			// releasing over it later does not show the busy message.
			_processedModels = new List<ParalCraftSlotModel>(slots.Length);

			// -1 is the default pointerId in ParalCraftCmds.StartCraftMode and is mapped to
			// pointer 0.
			_pointerId = pointerId != -1 ? pointerId : 0;

			_startDragModeHelper = new GameModeUiInteraction.StartDragModeHelper(GameModeSignals.AnimalFeedStart);

			return this;
		}

		public void execute()
		{
			DndIconCtrl.Init(RecipesProvider.RecipeToItemPoint(_craftItemInfo.RecipeId));

			// Read by the tap check in ProcessTouch, which measures the touch length from the
			// moment the mode started.
			_startTime = Time.realtimeSinceStartup;
			GameModeManager.Set(GameModeId.UiInteraction, this);
		}

		public int GetPointerId()
		{
			return _pointerId;
		}

		public void SetDraggableUiPosition(Vector2 p)
		{
			DndIconCtrl.Position = p;
		}

		public void OnModeDeactivate()
		{
			DndIconCtrl.Close(false);
			GameModeSignals.CraftAddTaskModeFinish.dispatch();
		}

		private Vector2 _startPosition;
		private bool _startPositionIsSet;
		private GameModeUiInteraction.StartDragModeHelper _startDragModeHelper;

		public bool ProcessTouch(TouchData touchData)
		{
			// The first touch event fixes the reference point in physical units; every later event
			// is measured against it.
			if (!_startPositionIsSet)
			{
				_startPosition = TouchInfo.ScreenToPhysicalPostion(touchData.Position);
				_startPositionIsSet = true;
			}
			
			_startDragModeHelper.Update(touchData.Position);

			// A tap counts only if the touch ends within Settings.PopupIconDndClickTime seconds of
			// execute; a longer touch falls through to the hover logic below.
			if (touchData.Phase == TouchPhase.Ended && Time.realtimeSinceStartup - _startTime < Settings.PopupIconDndClickTime)
			{
				// Both sides are squared, so no square root is taken: with a squared threshold of
				// 100, a move of 6 by 8 gives 36 + 64 = 100, which is not below it and counts as a
				// drag.
				if ((TouchInfo.ScreenToPhysicalPostion(touchData.Position) - _startPosition).sqrMagnitude < AppContext.ZoomSettings.EventSystemPixelDragThresholdSquared)
				{
					foreach (var slot in _slots)
					{
						// State 0 marks a free slot; the first non-null free slot in array order
						// gets the craft, and if none is free the tap returns false.
						if (slot?.Model != null && slot.Model.State == 0)
							{
								ParalCraftCmds.StartCraft(_craftObjectModel, slot.Model.Index, _craftItemInfo.RecipeId, slot.Transform);
								return true;
							}
					}
					return false;
				}
			}

			DndNode<ParalCraftSlotModel> slotFree = null;
			DndNode<ParalCraftSlotModel> slotNotFree = null;
			// Where slots overlap, the last one wins: slotNotFree ends as the last slot under the
			// pointer in any state, slotFree as the last one with state 0.
			for (int i = 0, l = _slots.Length; i < l; i++)
			{
				DndNode<ParalCraftSlotModel> slot = _slots[i];
				if (slot == null || slot.Model == null || !slot.ScreenRect.Contains(touchData.Position))
					continue;

				slotNotFree = slot;

				if (slot.Model.State != 0)
					continue;

				slotFree = slot;
			}

			// A free slot under the pointer starts crafting in any touch phase, not only on
			// release, so one drag can pass over and fill several free slots.
			if (slotFree != null)
			{
				_startDragModeHelper.OnStart();

				_processedModels.Add(slotFree.Model);
				ParalCraftCmds.StartCraft(_craftObjectModel, slotFree.Model.Index, _craftItemInfo.RecipeId, slotFree.Transform);
			}
			else if (slotNotFree != null && touchData.Phase == TouchPhase.Ended)
			{
				// Slots filled during this same drag are skipped, so the message appears only for
				// slots that were busy for another reason.
				if (!_processedModels.Contains(slotNotFree.Model))
				{
					FlyMessageCmds.FlyMessage(new TextData { TextLink = "WindowParallelCrafting.IsAlreadyWorking" }, 1);
				}
			}

			// Only the tap path can return true; all other cases report false.
			return false;
		}
	}
}
