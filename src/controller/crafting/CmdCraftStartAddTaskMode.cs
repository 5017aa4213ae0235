/*
 * Drives dragging a recipe icon onto a craft's slots. execute builds the drag icon and switches
 * the game mode to UI interaction with this command as the handler. The mode then moves the icon
 * through SetDraggableUiPosition and passes touches to ProcessTouch. When a touch ends over an
 * Empty slot, a task for the recipe is added to the craft with that slot's transform as the drop
 * origin. OnModeDeactivate signals that the mode finished and closes the icon.
 */
using Glib.utils.commands;
using Brirerix.confs.craft;
using Brirerix.controller.hint;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using Brirerix.gui.controls.hints;
using Brirerix.inputs;
using Brirerix.model.proxy.craft;
using Brirerix.model.provider;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.crafting
{
	
	[System.Obsolete]
	public class CmdCraftStartAddTaskMode : ICommand, GameModeUiInteraction.IHandler
	{
		[Inject]
		public GameModeSignals GameModeSignals;
		
		[Inject]
		public IGameModeManager GameModeManager;
		
		[Inject]
		public CraftingCmds CraftingCmds;
		
		[Inject]
		public RecipesProvider RecipesProvider;
		
		[Inject]
		public DndIconCtrl DndIconCtrl;
		
		[Inject]
		public HintUtils HintUtils;
		
		private CraftObjectModel _craftObjectModel;
		private CraftItemInfo _craftItemInfo;
		private DndNode<CraftSlotModel>[] _slots;
		private int _pointerId;
		private Vector2 _uiPosition;

		public CmdCraftStartAddTaskMode()
		{
		}
        public ICommand Init(CraftObjectModel craftObjectModel, CraftItemInfo craftItemInfo, DndNode<CraftSlotModel>[] slots, int pointerId, Vector2 uiPosition)
		{
			_craftObjectModel = craftObjectModel;
			_craftItemInfo = craftItemInfo;
			_slots = slots;
			// A pointer id of -1 is stored as 0; any other value is kept unchanged.
			_pointerId = ((pointerId == -1) ? 0 : pointerId);
			_uiPosition = uiPosition;
			return this;
		}

		public void execute()
		{
			CreateView();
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
			GameModeSignals.CraftAddTaskModeFinish.dispatch();
			DndIconCtrl.Close(false);
		}

		/// <summary>
		/// Only the Ended phase is acted on, and the method returns false on every path, including
		/// after a task is added.
		/// </summary>
		public bool ProcessTouch(TouchData touchData)
		{
			if (touchData.Phase != TouchPhase.Ended)
			{
				return false;
			}
			DndNode<CraftSlotModel>[] slots = _slots;
			foreach (DndNode<CraftSlotModel> dndNode in slots)
			{
				CraftSlotModel model = dndNode.Model;
				// Only the first Empty slot whose screen rect contains the release point receives
				// the task.
				if (model.State == CraftSlotStates.Empty && dndNode.ScreenRect.Contains(touchData.Position))
				{
					CraftingCmds.AddTask(_craftObjectModel, _craftItemInfo.RecipeId, dndNode.Transform);
					return false;
				}
			}
			return false;
		}

		private void CreateView()
		{
			// Any existing drag icon is closed before the icon is initialised with the recipe item
			// and its hint data.
			DndIconCtrl.Close(true);
			CraftHintData craftHintData = HintUtils.GetCraftHintData(_craftItemInfo.RecipeId);
			DndIconCtrl.Init(RecipesProvider.RecipeToItemPoint(_craftItemInfo.RecipeId), craftHintData);
			DndIconCtrl.Position = _uiPosition;
		}
	}
}
