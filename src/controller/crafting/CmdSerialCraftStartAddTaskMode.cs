using Glib.utils.commands;
using Brirerix.controller.hint;
using Brirerix.controller.serialCrafting;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using Brirerix.gui.controls.hints;
using Brirerix.gui.controls.serialCrafting;
using Brirerix.inputs;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.recipes;
using System;
using System.Linq;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.crafting
{
	public class CmdSerialCraftStartAddTaskMode : ICommand, GameModeUiInteraction.IHandler
	{
		[Inject] public GameModeSignals GameModeSignals;
		[Inject] public IGameModeManager GameModeManager;
		[Inject] public ISerialCraftingCmds CraftingCmds;
		[Inject] public RecipesProvider RecipesProvider;
		[Inject] public DndIconCtrl DndIconCtrl;
		[Inject] public HintUtils HintUtils;
		[Inject] public FlyMessageCmds FlyMessageCmds;
		
		/// <summary>
		/// A pointer id of -1 becomes 0.
		/// </summary>
		public ICommand Init(SerialCraftObjectModel craftObjectModel, UISerialCraftingObserver observer, RecipeInfo recipe, DndNode<UISerialCraftWaitData>[] slots, Rect[] touchAreas, int pointerId, Vector2 uiPosition)
		{
			this.craftObjectModel = craftObjectModel;
			this.recipe = recipe;
			this.slots = slots;
			this.pointerId = pointerId == -1 ? 0 : pointerId;
			this.uiPosition = uiPosition;
			this.observer = observer;
			this.touchAreas = touchAreas;
			return this;
		}

		public void execute()
		{
			createView();
			GameModeManager.Set(GameModeId.UiInteraction, this);
		}

		#region GameModeUiInteraction.IHandler
		public int GetPointerId() { return pointerId; }
		public void SetDraggableUiPosition(Vector2 p) { DndIconCtrl.Position = p; }
		/// <summary>
		/// Clears any preview icon so no slot keeps showing the dragged recipe after the mode ends.
		/// </summary>
		public void OnModeDeactivate()
		{
			if (_previewIconSlot != -1) observer.SetPreviewSlotIcon.dispatch(_previewIconSlot, -1);
			_previewIconSlot = -1;
			GameModeSignals.CraftAddTaskModeFinish.dispatch();
			DndIconCtrl.Close(false);
		}

		/// <summary>
		/// While dragging, previews the lowest-index free slot; on release, queues the recipe in
		/// the first free slot of the array.
		/// </summary>
		public bool ProcessTouch(TouchData touchData)
		{
			// Touches outside every area clear the preview and are not consumed.
			if (!touchAreas.Any(r => r.Contains(touchData.Position)))
			{
				if (_previewIconSlot != -1) observer.SetPreviewSlotIcon.dispatch(_previewIconSlot, -1);
				_previewIconSlot = -1;
				return false;
			}

			int index = -1;
			if(touchData.Phase!=TouchPhase.Ended)
			{
				foreach (var slot in slots)
				{
					var model = slot.Model;
					// A slot is free only when IDLE and holding no recipe (-1).
					if(model.State != SerialCraftWaitWidgetStates.IDLE || slot.Model.RecipeId!=-1 ) continue;
					if (index == -1 || model.SlotIndex < index) index = model.SlotIndex;
				}
				// Signals go out only when the target slot changes, clearing the old one first.
				if(_previewIconSlot!=index)
				{
					if (_previewIconSlot != -1) observer.SetPreviewSlotIcon.dispatch(_previewIconSlot, -1);
					_previewIconSlot = index;
					if (_previewIconSlot != -1) observer.SetPreviewSlotIcon.dispatch(_previewIconSlot, recipe.Id);
				}
				return false;
			}
			// The first free slot in array order is used, which may differ from the lowest index
			// previewed.
			foreach (var slot in slots)
			{
				var model = slot.Model;
				if(model.State != SerialCraftWaitWidgetStates.IDLE || slot.Model.RecipeId!=-1 ) continue;
				CraftingCmds.AddTask(craftObjectModel, recipe.Id, slot.Transform);
				return true;
			}

			// With no free slot the drop shows a message and is not consumed.
			FlyMessageCmds.FlyMessage(new TextData { TextLink = "WindowCrafting.AllSlotsUsed" }, 1f);
			return false;
		}
		#endregion GameModeUiInteraction.IHandler

		private void createView()
		{
			// Closes any open drag icon before the new one is set up.
			DndIconCtrl.Close(true);
			var hintData = HintUtils.GetCraftHintData(recipe.Id, null);
			DndIconCtrl.Position = uiPosition;
			DndIconCtrl.Init(RecipesProvider.RecipeToItemPoint(recipe.Id), hintData);
		}

		SerialCraftObjectModel craftObjectModel;
		RecipeInfo recipe;
		DndNode<UISerialCraftWaitData>[] slots;
		int pointerId;
		Vector2 uiPosition;
		int _previewIconSlot = -1;
		UISerialCraftingObserver observer;
		Rect[] touchAreas;
	}
}
