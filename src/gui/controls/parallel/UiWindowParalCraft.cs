/*
 * Runs a parallel crafting window for one ParalCraftObjectModel. dataChanged builds a recipe list
 * and a slot list. The player starts a craft by dragging a recipe onto a slot, or by clicking it,
 * which fills the first waiting slot; pressing a slot in state 2 starts harvest mode instead. Both
 * drag paths give ParalCraftCmds the screen rectangles of the slot colliders from GetSlotDndNodes,
 * so the slot list must exist before a drag begins. A recipe drag hides its row and locks
 * horizontal scrolling until CraftAddTaskModeFinish fires. The header shows diamond and coin
 * counts, and their plus buttons open the payment window on the matching tab.
 */
using System;
using System.Collections.Generic;
using Brirerix.confs.craft;
using Brirerix.gameModes;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.comp.crafting;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.parallel;
using Brirerix.gui.controls.crafting;
using Brirerix.gui.controls.lists;
using Brirerix.gui.controls.mainMenu;
using Brirerix.gui.controls.payment;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.parallel;
using Brirerix.controller.crafting;
using Brirerix.controller.hint;
using Brirerix.controller.parallel;
using Brirerix.controller.pay;
using Brirerix.controller.utils;
using Brirerix.objects;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Brirerix.gui.controls.parallel
{
	public class UiWindowParalCraft : UiRootMediator<ParalCraftObjectModel, CompWindowParalCraft>,
	                                  UIListDragAndDropBehaviour.IHandler
	{
		[Inject] public ICraftInfoProxy CraftInfoProxy;
		[Inject] public LevelsProxy LevelsProxy;
		[Inject] public ParalCraftCmds ParalCraftCmds;
		[Inject] public ParalCraftSignals ParalCraftSignals;
		[Inject] public ParalCraftProxy ParalCraftProxy;
		[Inject] public GameModeSignals GameModeSignals;
		[Inject] public UIBehaviorBuilder UIBehaviorBuilder;
		[Inject] public UIUtils UIUtils;
		[Inject] public HintUtils HintUtils;
		[Inject] public PayCmds PayCmds;

		/// <summary>
		/// Behaviour built in init; its Model is set to Data on every dataChanged.
		/// </summary>
		private UIBrirerixObjUsedBehavior _b;
		private UiListView<ParalCraftSlotViewDataProvider, CompParalCraftRenderer, CompListStatic> _slots;
		/// <summary>
		/// Same order as the rows of _recipes, so row indices from list callbacks index straight
		/// into it.
		/// </summary>
		private List<CraftRecipeViewModel> _recipeModels;
		/// <summary>
		/// Backing list of _slots; its indices match renderer indices, which OnSlotItemDown,
		/// OnItemClick and GetSlotDndNodes rely on.
		/// </summary>
		private List<ParalCraftSlotViewDataProvider> _slotModels;
		private UiListView<CraftRecipeViewModel, CompCraftRecipe, CompListStatic> _recipes;
		private ScrollRect _scroll;

		protected override void init()
		{
			base.init();

			_b = UIBehaviorBuilder.BuildBrirerixObjUsedBehavior(this);

			//recipes
			_recipes = UIBuilder.BuildStaticList<CraftRecipeViewModel, CompCraftRecipe, UiCraftRecipe>(View.RecipesList, this);
			// This mediator is the drag-and-drop handler, so the list calls IsItemDraggable,
			// OnItemClick and StartDragModeFromList with row indices.
			UIBehaviorBuilder.BuildListDND(this, _recipes.View);

			//slots
			_slots = UIBuilder.BuildStaticList<ParalCraftSlotViewDataProvider, CompParalCraftRenderer, UiParalCraftSlot>(View.SlotsList, this);
			_slots.View.Selection.OnItemDownSignal.add(OnSlotItemDown);


			// The ScrollRect is looked up on the parent of the recipe list; GetComponent gives
			// null when it is absent, which DisableScroll and EnableScroll check.
			_scroll = _recipes.gameObject.transform.parent.gameObject.GetComponent<ScrollRect>();

			// diamonds 
			UiTextResourceCount diamondsCount = UIBuilder.BuildTypedMediator<UiTextResourceCount, TextData, LocalizeText>(View.TxtDiamonds, this);
			diamondsCount.ItemType = 0;
			diamondsCount.ItemId = 1;
			View.BtnPlusDiamonds.HintData = HintUtils.GetTextHintData(View.BtnPlusDiamonds.transform, "MainMenu.PlusDiamonds.hint.title", "MainMenu.PlusDiamonds.hint.descr");

			// coins 
			UiTextResourceCount coinsCount = UIBuilder.BuildTypedMediator<UiTextResourceCount, TextData, LocalizeText>(View.TxtCoins, this);
			coinsCount.ItemType = 0;
			coinsCount.ItemId = 2;
			View.BtnPlusCoins.HintData = HintUtils.GetTextHintData(View.BtnPlusCoins.transform, "MainMenu.PlusCoins.hint.title", "MainMenu.PlusCoins.hint.descr");
		}

		/// <summary>
		/// Out-of-range rows are ignored, and only a slot whose model has State 2 starts harvest
		/// mode; the pointerId is passed so the drag follows that finger.
		/// </summary>
		private void OnSlotItemDown(int index, Transform transform, PointerEventData pointerEventData)
		{
			if (index < 0 || index >= _slotModels.Count)
			{
				return;
			}

			ParalCraftSlotViewDataProvider item = _slotModels[index];
			ParalCraftSlotModel model = item.SlotModel;

			if (model == null || model.State != 2)
			{
				return;
			}

			ParalCraftCmds.StartHarvestMode(Data, model.Index, GetSlotDndNodes(), pointerEventData.pointerId);
		}

		/// <summary>
		/// Switches from UiInteraction back to Main mode, so the game does not stay in the drag
		/// mode after the window closes.
		/// </summary>
		public override void BeforeClose()
		{
			if (GameModeManager.CurrentId == GameModeId.UiInteraction)
			{
				GameModeManager.Set(GameModeId.Main);
			}

			base.BeforeClose();
		}

		/// <summary>
		/// A row is not draggable while UiInteraction mode is current, when its index is out of
		/// range, or when its AcceptLevel is above the player level: AcceptLevel 5 gives false at
		/// level 4 and true at level 5.
		/// </summary>
		public bool IsItemDraggable(int itemIndex)
		{
			if (GameModeManager.CurrentId == GameModeId.UiInteraction)
			{
				return false;
			}

			if (_recipeModels == null || itemIndex < 0 || itemIndex >= _recipeModels.Count)
			{
				return false;
			}

			CraftRecipeViewModel itemInfo = _recipeModels[itemIndex];
			return (itemInfo.ItemInfo.AcceptLevel <= LevelsProxy.Level);
		}

		/// <summary>
		/// Click shortcut: applies the drag checks, requires a waiting slot, then starts crafting
		/// into Data.FirstWaitingSlotIndex with that slot's collider.
		/// </summary>
		public void OnItemClick(int itemIndex)
		{
			if (!IsItemDraggable(itemIndex) || !Data.HasWaitingSlot)
			{
				return;
			}

			CraftRecipeViewModel recipeInfo = _recipeModels[itemIndex];
			int index = Data.FirstWaitingSlotIndex;
			CompParalCraftRenderer slot = _slots.View.GetRenderer(index).GetComponent<CompParalCraftRenderer>();
			if(index < 0) return;
			ParalCraftCmds.StartCraft(Data, index, recipeInfo.ItemInfo.RecipeId, slot.Collider);
		}

		/// <summary>
		/// Hides the dragged row and freezes scrolling before craft mode takes over with the slot
		/// drop targets and the finger id.
		/// </summary>
		public void StartDragModeFromList(int itemIndex, int fingerId, Vector2 uiPosition)
		{
			if (!IsItemDraggable(itemIndex))
			{
				return;
			}

			DisableScroll(itemIndex);

			CraftRecipeViewModel recipeInfo = _recipeModels[itemIndex];
			ParalCraftCmds.StartCraftMode(Data, recipeInfo.ItemInfo, GetSlotDndNodes(), fingerId);
		}

		private void DisableScroll(int hiddenItemIndex)
		{
			if (_scroll != null)
			{
				_scroll.StopMovement();
				_scroll.horizontal = false;
			}
			_recipes.View.HideItem(hiddenItemIndex);
		}

		private void EnableScroll()
		{
			if (_scroll != null)
			{
				_scroll.horizontal = true;
			}
			_recipes.View.ShowHiddenItem();
		}

		/// <summary>
		/// Builds one drop target per slot row from its collider's screen rect. Rows whose
		/// SlotModel is null keep a null entry, so array indices still match slot indices.
		/// </summary>
		private DndNode<ParalCraftSlotModel>[] GetSlotDndNodes()
		{
			DndNode<ParalCraftSlotModel>[] result = new DndNode<ParalCraftSlotModel>[_slotModels.Count];
			for (int i = 0, len = result.Length; i < len; i++)
			{
				ParalCraftSlotViewDataProvider item = _slotModels[i];
				if(item.SlotModel == null) continue;
				CompParalCraftRenderer slot = _slots.View.GetRenderer(i).GetComponent<CompParalCraftRenderer>();
				Rect rect = UIUtils.ToScreenRect(slot.Collider);
				result[i] = new DndNode<ParalCraftSlotModel>
				{
					Model = item.SlotModel,
					ScreenRect = rect,
					Transform = slot.Collider
				};
			}

			return result;
		}

		/// <summary>
		/// EnableScroll restores the scroll and any hidden row if the window was disabled mid-drag.
		/// Every subscription added here is removed in disable.
		/// </summary>
		protected override void enable()
		{
			base.enable();
			EnableScroll();
			GameModeSignals.CraftAddTaskModeFinish.add(EnableScroll);

			View.BtnPlusDiamonds.Click.add(openDiamondsWindow);
			View.BtnPlusCoins.Click.add(openCoinsWindow);

			ParalCraftSignals.SlotAdded.add(OnSlotsAdded);
		}

		/// <summary>
		/// Reacts only to slots added to this window's object (matching Uid) and rebuilds just the
		/// slot list; recipes stay as they are.
		/// </summary>
		private void OnSlotsAdded(ParalCraftObjectModel craft, ParalCraftSlotModel slot)
		{
			if(craft.Uid != Data.Uid) return;
			_slotModels = GetSlotData();
			_slots.Data = _slotModels;
		}

		/// <summary>
		/// _slotModels is refreshed before the recipes are built but is handed to _slots last.
		/// </summary>
		public override void dataChanged()
		{
			base.dataChanged();

			ParalCraftCmds.LoadViewAnim();
			_b.Model = Data;
			View.Header.Data = Data.ParalCraftInfo.ObjectInfo.NameLink;

			// ui slots
			_slotModels = GetSlotData();

			// ui recipes
			_recipeModels = GetRecipesData();
			_recipes.Data = _recipeModels;


			_slots.Data = _slotModels;
		}

		/// <summary>
		/// Adds rows from index 0 and stops after the first closed slot, which is still included:
		/// SlotsCount 5 with slots 0 and 1 open gives rows 0, 1 and 2. SlotsCount is read again
		/// through the proxy on each pass.
		/// </summary>
		private List<ParalCraftSlotViewDataProvider> GetSlotData()
		{
			List<ParalCraftSlotViewDataProvider> result = new List<ParalCraftSlotViewDataProvider>();

			for (int i = 0; i < ParalCraftProxy.GetSlotsGroupInfo(Data).SlotsCount; i++)
			{
				var model = injector.InstantiateUnmapped<ParalCraftSlotViewDataProvider>();
				model.CraftModel = Data;
				model.Index = i;
				result.Add(model);
				if (!Data.IsSlotOpen(i))
				{
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Lists the craft group's available recipes in proxy order, then the group's next recipe
		/// when the proxy returns one. IsItemDraggable then decides each row by level.
		/// </summary>
		private List<CraftRecipeViewModel> GetRecipesData()
		{
			List<CraftItemInfo> recipes = CraftInfoProxy.GetCraftAvailableRecipes(Data.ParalCraftInfo.CraftGroup);
			var result = new List<CraftRecipeViewModel>();
			foreach (CraftItemInfo item in recipes)
			{
				var craftRecipe = new CraftRecipeViewModel
				{
					ItemInfo = item,
				};
				result.Add(craftRecipe);
			}

			CraftItemInfo nextRecipeItem = CraftInfoProxy.GetCraftNextRecipe(Data.ParalCraftInfo.CraftGroup);
			if (nextRecipeItem != null)
			{
				var nextRecipe = new CraftRecipeViewModel
				{
					ItemInfo = nextRecipeItem,
				};
				result.Add(nextRecipe);
			}

			return result;
		}

		protected override void disable()
		{
			GameModeSignals.CraftAddTaskModeFinish.remove(EnableScroll);
			View.BtnPlusDiamonds.Click.remove(openDiamondsWindow);
			View.BtnPlusCoins.Click.remove(openCoinsWindow);

			ParalCraftSignals.SlotAdded.remove(OnSlotsAdded);
			base.disable();
		}

		/// <summary>
		/// Each plus button opens the base payment UI on the tab given by UIPamentWindowStates.
		/// </summary>
		private void openCoinsWindow(PointerEventData pointerEventData)
		{
			PayCmds.ShowBaseUI(UIPamentWindowStates.COINS);
		}

		private void openDiamondsWindow(PointerEventData pointerEventData)
		{
			PayCmds.ShowBaseUI(UIPamentWindowStates.DIAMONDS);
		}
	}
}
