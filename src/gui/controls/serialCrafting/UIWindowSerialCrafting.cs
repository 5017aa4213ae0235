/*
 * Drives the serial crafting window for one crafting object model. It turns the model's recipes,
 * waiting queue and finished-product store into three list views, a current-recipe panel and a
 * character view, and routes input to ISerialCraftingCmds. Dragging or clicking a recipe queues a
 * task, and pressing a stored product starts harvest mode. While enabled, it filters the global
 * SerialCraftSignals by the object's uid and forwards matching events to
 * SerialCraftTaskTransitions, which holds a reference back to this window. dataChanged rebuilds
 * the cached slot models from Data; the public slot methods edit those caches in place and push
 * them to the views without a rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Mivotix.Di;
using Brirerix.utils;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp;
using Brirerix.gui.comp.list;
using Brirerix.gui.comp.serialCrafting;
using Brirerix.gui.controls.lists;
using Brirerix.gui.controls.mainMenu;
using Brirerix.gui.utils;
using Brirerix.gui.core;
using Brirerix.gui.controls.serialCrafting;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.recipes;
using Brirerix.confs.craft;
using Brirerix.gameModes;
using Brirerix.confs;
using Brirerix.confs.addrInfo;
using Brirerix.controller.serialCrafting;
using Brirerix.controller.hint;
using Brirerix.controller.pay;
using Brirerix.controller.utils;

namespace Brirerix.gui.controls.serialCrafting {
    public class UIWindowSerialCrafting : UiRootMediator<SerialCraftObjectModel, CompWindowSerialCrafting>,UIListDragAndDropBehaviour.IHandler {
        /// <summary>
        /// Number of wait slots always rendered, whatever WaitCapacity is; slots past capacity
        /// become Unvisible, Buy or Empty.
        /// </summary>
        public const int WaitLimit = 6;
        /// <summary>
        /// Number of store slots always rendered; slots at or past StoreCapacity are Unvisible, and
        /// products beyond this count are not shown.
        /// </summary>
        public const int StoreLimit = 6;
        
        [Inject] public ICraftInfoProxy CraftInfoProxy;
        [Inject] public RecipesProxy RecipesProxy;
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;
        [Inject] public GameModeSignals GameModeSignals;
        [Inject] public ISerialCraftingCmds SerialCraftingCmds;
        [Inject] public SerialCraftSignals SerialCraftSignals;
        [Inject] public LevelsProxy LevelsProxy;
        [Inject] public ItemAccessProvider ItemAccessProvider;
        [Inject] public UIUtils UIUtils;
        [Inject] public HintUtils HintUtils;
        [Inject] public PayCmds PayCmds;

        public UiListView<RecipeInfo, CompSerialCraftRecipe, CompListStatic> Recipes;
        public UiListView<UISerialCraftWaitData, CompSerialCraftWaitRenderer, CompListDesign> Wait;
        public UiListView<UISerialCraftStoreData, CompSerialCraftStoreRenderer, CompListStatic> Store;
        public UISerialCraftCurrentRecipe CurrentRecipe;
        public UISerialCraftingGnom Gnom;

        private UIBrirerixObjUsedBehavior _b;
        private SerialCraftTaskTransitions _transitions;
        /// <summary>
        /// The three model lists are cleared and refilled on every dataChanged, and the same
        /// instances are assigned to the views each time.
        /// </summary>
        private List<RecipeInfo> _recipeModels = new List<RecipeInfo>();
        private List<UISerialCraftWaitData> _waitModels = new List<UISerialCraftWaitData>();
        private List<UISerialCraftStoreData> _storeModels = new List<UISerialCraftStoreData>();
        private ScrollRect _scroll;
        /// <summary>
        /// Shared by the current-recipe panel and every wait slot model; carries the skip and
        /// buy-slot click signals and the flags that gate them.
        /// </summary>
        private UISerialCraftingObserver _observer;

        /// <summary>
        /// Screen rects of the store hit box and the character view, used as drop targets; computed
        /// on the first drag and reused afterwards.
        /// </summary>
        private Rect[] _touchRects;

        protected override void init() {
            base.init();
            _observer = new UISerialCraftingObserver();
            _b = UIBehaviorBuilder.BuildBrirerixObjUsedBehavior(this);
            _transitions = UIBehaviorBuilder.BuildBehavior<SerialCraftTaskTransitions>(this);
            _transitions.Window = this;
            Recipes = UIBuilder.BuildStaticList<RecipeInfo, CompSerialCraftRecipe, UISerialCraftRecipeRenderer>(View.RecipesList, this);
            // Registers this window as the drag-and-drop handler of the recipe list, which calls
            // IsItemDraggable, StartDragModeFromList and OnItemClick.
            UIBehaviorBuilder.BuildListDND(this, Recipes.View);
            CurrentRecipe = UIBuilder.BuildTypedMediator<UISerialCraftCurrentRecipe, UISerialCraftCurrentRecipeData, CompSerialCraftCurrentRecipe>(View.CurrentRecipe, this);
            CurrentRecipe.Observer = _observer;
            Gnom = UIBuilder.BuildTypedMediator<UISerialCraftingGnom, SerialCraftObjectModel, CompSerialCraftGnom>(View.Gnom, this);
            Wait = UIBuilder.BuildDesignList<UISerialCraftWaitData, CompSerialCraftWaitRenderer, UISerialCraftWaitRenderer>(View.WaitList, this);
            Store = UIBuilder.BuildStaticList<UISerialCraftStoreData, CompSerialCraftStoreRenderer, UISerialCraftStoreRenderer>(View.StoreList, this);

            Store.View.Selection.OnItemDownSignal.add(OnStoreItemDown);
            
            UiTextResourceCount txtCount = UIBuilder.BuildTypedMediator<UiTextResourceCount, TextData, LocalizeText>(View.TxtDiamonds, this);
            // Item type and id choose which resource count the text shows.
            txtCount.ItemType = 0;
            txtCount.ItemId = 1;
            
            View.BtnPlusDiamonds.HintData = HintUtils.GetTextHintData(View.BtnPlusDiamonds.transform, "MainMenu.PlusDiamonds.hint.title", "MainMenu.PlusDiamonds.hint.descr");
            // The ScrollRect is looked up on the recipe list's parent and may be null, so every
            // use checks it.
            _scroll = Recipes.gameObject.transform.parent.gameObject.GetComponent<ScrollRect>();
            if (View.BtnClose != null) {
                View.BtnClose.SetObjectKey(UILinks.BTN_CLOSE_CRAFT);
            }

            if (View.NoStoreTxt != null) {
                View.NoStoreTxt.Data =new TextData() {TextLink = "WindowCrafting.NoSpace"};
                // Starts hidden; UpdateVisibleStoreText decides later.
                SetVisibleStoreTxt(false);
            }
        }

        /// <summary>
        /// Shown only with data, no free store space and at least one waiting task: a full store
        /// with two tasks waiting shows it, a full store with an empty queue does not.
        /// </summary>
        public void UpdateVisibleStoreText() {
            SetVisibleStoreTxt(Data!=null && !Data.HasFreeSpace() && Data.Waiting.Count > 0);
        }

        private void SetVisibleStoreTxt(bool visible) {
            if (View.NoStoreTxt!=null) {
                GOUtils.SetActive(View.NoStoreTxt, visible);
            }
        }

        /// <summary>
        /// Only a slot in Normal state holding a product starts harvest; the pointer id lets the
        /// drag follow that finger, and the nodes pair every store slot with its renderer.
        /// </summary>
        private void OnStoreItemDown(int index, Transform transform, PointerEventData pointerEventData) {
            if (index < 0 || index >= _storeModels.Count) {
                return;
            }

            UISerialCraftStoreData model = _storeModels[index];
            if (model.State != UISerialCraftStoreData.States.Normal) {
                return;
            }
                
            SerialCraftObjectModel.Product product = model.Production;
            if (product == null) {
                return;
            }
                
            SerialCraftingCmds.StartHarvestMode(Data, product, GetStoreDndNodes(), pointerEventData.pointerId);
        }


        /// <summary>
        /// Example: an output item of required level 5 with the player at level 4 gives false. Also
        /// false during the UiInteraction game mode or for an index outside the recipe cache.
        /// </summary>
        public bool IsItemDraggable(int itemIndex) {
            if(GameModeManager.CurrentId == GameModeId.UiInteraction) {
                return false;
            }

            if (_recipeModels == null || itemIndex < 0 || itemIndex >= _recipeModels.Count) {
                return false;
            }

            RecipeInfo model = _recipeModels[itemIndex];
            return ItemAccessProvider.GetLevel(model.OutputItem) <= LevelsProxy.Level;
        }

        public void StartDragModeFromList(int itemIndex, int fingerId, Vector2 uiPosition) {
            if (!IsItemDraggable(itemIndex)) {
                return;
            }

            // Locks the list and hides the dragged entry; EnableScroll undoes both when
            // CraftAddTaskModeFinish fires.
            DisableScroll(itemIndex);

            if (_touchRects == null) {
                Rect storeRect = UIUtils.ToScreenRect(View.StoreHitBox);
                Rect gnomRect = UIUtils.ToScreenRect(View.Gnom.Transform);
                _touchRects = new[] {storeRect, gnomRect};
            }
            
            RecipeInfo model = _recipeModels[itemIndex];
            SerialCraftingCmds.StartAddTaskMode(Data, _observer, model, GetRecipesDndNodes(), _touchRects, fingerId, uiPosition);
        }

        private DndNode<UISerialCraftStoreData>[] GetStoreDndNodes() {
            return UIUtils.GetDndNodes(_storeModels, Store.View);
        }

        /// <summary>
        /// Pairs each wait-slot model with its renderer in the wait list.
        /// </summary>
        private DndNode<UISerialCraftWaitData>[] GetRecipesDndNodes() {
            return UIUtils.GetDndNodes(_waitModels, Wait.View);
        }

        /// <summary>
        /// Both the level check and a free slot are required, so Data must be set once the recipe
        /// cache is non-empty.
        /// </summary>
        public void OnItemClick(int itemIndex) {
            if (!IsItemDraggable(itemIndex) || !Data.HasFreeSlot) {
                return;
            }
            
            RecipeInfo model = _recipeModels[itemIndex];
            
            // While crafting, Waiting[0] is the running task and has no wait slot, so the first
            // free wait slot is Count - 1. Example: 3 waiting in WORK gives index 2; 3 waiting
            // otherwise gives 3. The clamp covers WORK with an empty queue (-1 becomes 0).
            int index = Data.Waiting.Count - (Data.CraftState == CraftStates.WORK ? 1 : 0);
            if (index < 0) {
                index = 0;
            }
            
            GameObject obj = Wait.View.GetRenderer(index);
            RectTransform buyPosition = obj.transform as RectTransform;
            SerialCraftingCmds.AddTask(Data, model.Id, buyPosition);
        }

        /// <summary>
        /// Stopping the inertia and horizontal scrolling keeps the list still under the finger
        /// while an entry is dragged out.
        /// </summary>
        private void DisableScroll(int hiddenItemIndex) {
            if (_scroll != null) {
                _scroll.StopMovement();
                _scroll.horizontal = false;
            }
           
            Recipes.View.HideItem(hiddenItemIndex);
        }

        private void EnableScroll() {
            if (_scroll != null) {
                _scroll.horizontal = true;
            }
            Recipes.View.ShowHiddenItem();
        }

        /// <summary>
        /// Each subscription here is removed in disable; keep the two lists in step.
        /// </summary>
        protected override void enable() {
            base.enable();
            // Resets the recipe list to its start and clears any lock left by an unfinished drag.
            if (_scroll != null) _scroll.horizontalNormalizedPosition = 0.0f;
            EnableScroll();
            GameModeSignals.CraftAddTaskModeFinish.add(EnableScroll);
            _observer.OnBuySlotClicked.add(OnBuySlotClicked);
            _observer.OnSkipClicked.add(OnSkipClicked);
            SerialCraftSignals.AddTask.add(OnTaskAdded);
            SerialCraftSignals.GetProduct.add(OnProductCollected);
            SerialCraftSignals.ChangeCurrentCraft.add(OnChangeCurrentCraft);
            SerialCraftSignals.OpenSlot.add(OnSlotOpened);
            SerialCraftSignals.AddProduct.add(OnProductAdded);
            View.BtnPlusDiamonds.Click.add(openDiamondsWindow);
        }

        /// <summary>
        /// Signals fire for every crafting object, so each handler first checks the uid. Skip stays
        /// disabled until the next dataChanged turns it back on.
        /// </summary>
        private void OnProductAdded(int objectUid, int recipeId, int productId) {
            if (Data != null && Data.Uid == objectUid) {
                _observer.SkipEnable = false;
                _transitions.CraftComplete(recipeId, productId);
            }
        }

        private void OnSkipClicked(RectTransform dropPosition) {
            // Ignored while skip is disabled or the object is locked.
            if (!_observer.SkipEnable || Data.IsLocked) {
                return;
            }
            SerialCraftingCmds.SkipTime(Data, dropPosition);
        }

        private void OnSlotOpened(int objectUid) {
            if (Data != null && Data.Uid == objectUid) {
                // Buying is disabled until the next dataChanged turns it back on.
                _observer.BuySlotEnable = false;
                _transitions.OpenSlot();
            }
        }

        private void OnChangeCurrentCraft(int objectUid) {
            if (Data != null && Data.Uid == objectUid) {
                // A current-craft change only animates when the object has entered WORK state.
                if (Data.CraftState == CraftStates.WORK) {
                    _transitions.StartCraft();
                }
            }
        }

        private void OnProductCollected(int objectUid, int productId) {
            if (Data != null && Data.Uid == objectUid) {
                _transitions.CollectProduct(productId);
            }
        }

        private void OnTaskAdded(int objectUid, int recipeId) {
            if (Data != null && Data.Uid == objectUid) {
                _transitions.AddTask(recipeId);
            }
        }

        private void OnBuySlotClicked(RectTransform position) {
            if (!_observer.BuySlotEnable || Data.IsLocked) {
                return;
            }
            SerialCraftingCmds.BuySlot(Data, position);
        }

        /// <summary>
        /// Handlers are removed before base.disable so no signal reaches the window after it is
        /// disabled.
        /// </summary>
        protected override void disable() {
            SerialCraftSignals.AddTask.remove(OnTaskAdded);
            SerialCraftSignals.GetProduct.remove(OnProductCollected);
            SerialCraftSignals.ChangeCurrentCraft.remove(OnChangeCurrentCraft);
            SerialCraftSignals.OpenSlot.remove(OnSlotOpened);
            _observer.OnBuySlotClicked.remove(OnBuySlotClicked);
            _observer.OnSkipClicked.remove(OnSkipClicked);
            GameModeSignals.CraftAddTaskModeFinish.remove(EnableScroll);
            SerialCraftSignals.AddProduct.remove(OnProductAdded);
            View.BtnPlusDiamonds.Click.remove(openDiamondsWindow);
            base.disable();
        }

        /// <summary>
        /// Data must be non-null here, because the header line reads Data.CraftInfo directly. The
        /// flags are reset first, the caches are rebuilt, and only then are they pushed to the
        /// views.
        /// </summary>
        public override void dataChanged() {
            base.dataChanged();
            Gnom.Data = Data;
            _observer.SkipEnable = true;
            _observer.BuySlotEnable = true;
            _transitions.ChangeData(Data);
            _b.Model = Data;

            View.Header.Data = Data.CraftInfo.ObjectInfo.NameLink;
            
            UpdateRecipes();
            UpdateStoreModels();
            UpdateWaitModels();
            
            Recipes.Data = _recipeModels;

            CurrentRecipe.Data = new UISerialCraftCurrentRecipeData() {
                RecipeId = Data.CurrentRecipe,
                Timestamp = Data.Timestamp
            };
            Store.Data = _storeModels;
            Wait.Data = _waitModels;

            UpdateVisibleStoreText();
        }

        /// <summary>
        /// The store is reversed, so the last element of Data.Store lands in slot 0. Example: Store
        /// [A, B] with capacity 4 gives B, A, Empty, Empty, Unvisible, Unvisible.
        /// </summary>
        private void UpdateStoreModels() {
            _storeModels.Clear();
            if (Data != null) {
                List<SerialCraftObjectModel.Product> reversedStore = new List<SerialCraftObjectModel.Product>(Data.Store);
                reversedStore.Reverse();
                for (int i = 0; i < StoreLimit; i++) {
                    UISerialCraftStoreData model = new UISerialCraftStoreData() {
                        SlotIndex = i,
                        Production = i < reversedStore.Count ? reversedStore[i] : null
                    };
                    if (model.Production != null) {
                        model.State = UISerialCraftStoreData.States.Normal;
                    }
                    else {

                        model.State = i < Data.StoreCapacity ? UISerialCraftStoreData.States.Empty : UISerialCraftStoreData.States.Unvisible;
                    }
                    _storeModels.Add(model);
                }
            }
        }

        /// <summary>
        /// While crafting, every slot is offset by one. The first slot past capacity becomes an
        /// Unvisible placeholder, the next becomes the single Buy slot, and the rest are Empty.
        /// Example: WORK, capacity 3, Waiting [r0, r1] gives r1, -1, Unvisible, Buy, Empty, Empty.
        /// The same queue when idle gives r0, r1, -1, Buy, Empty, Empty. If capacity covers all six
        /// slots, no Buy slot appears.
        /// </summary>
        private void UpdateWaitModels() {
            _waitModels.Clear();
            if (Data != null) {
                int workIncrement = Data.CraftState == CraftStates.WORK ? 1 : 0;
                bool hasBuy = false;
                bool hasEmptyAfterWork = Data.CraftState == CraftStates.WORK;
                for (int i = 0; i < WaitLimit; i++) {
                    UISerialCraftWaitData model = new UISerialCraftWaitData() {
                        SlotIndex = i,
                        Observer = _observer,
                        ObjectModel = Data
                    };
                    int waitIndex = i + workIncrement;
                    if (waitIndex >= 0 && waitIndex < Data.WaitCapacity) {
                        model.RecipeId = waitIndex < Data.Waiting.Count ? Data.Waiting[waitIndex] : -1;
                        model.State = UISerialCraftWaitData.States.Normal;
                    }
                    else {
                        model.RecipeId = -1;
                        if (hasEmptyAfterWork) {
                            hasEmptyAfterWork = false;
                            model.State = UISerialCraftWaitData.States.Unvisible;
                        }
                        else if (hasBuy) {
                            model.State = UISerialCraftWaitData.States.Empty;
                        }
                        else {
                            hasBuy = true;
                            model.State = UISerialCraftWaitData.States.Buy;
                        }
                    }
                    _waitModels.Add(model);
                }
            }
        }

        /// <summary>
        /// Lists the group's available recipes, then appends the one from GetCraftNextRecipe when
        /// it is not null; IsItemDraggable still gates that entry by level.
        /// </summary>
        private void UpdateRecipes() {
            _recipeModels.Clear();
            if (Data != null) {
                List<CraftItemInfo> availableRecipes = CraftInfoProxy.GetCraftAvailableRecipes(Data.CraftInfo.CraftGroupId);
                foreach (CraftItemInfo recipe in availableRecipes) {
                    _recipeModels.Add(RecipesProxy.GetRecipeInfo(recipe.RecipeId));
                }
                CraftItemInfo nextRecipe = CraftInfoProxy.GetCraftNextRecipe(Data.CraftInfo.CraftGroupId);
                if (nextRecipe != null) {
                    _recipeModels.Add(RecipesProxy.GetRecipeInfo(nextRecipe.RecipeId));
                }
            }
        }

        /// <summary>
        /// Turns the first Unvisible store slot into Empty and leaves the list unchanged if there
        /// is none.
        /// </summary>
        public void AddStoreSlot() {
            foreach (UISerialCraftStoreData model in _storeModels) {
                if (model.State == UISerialCraftStoreData.States.Unvisible) {
                    model.State = UISerialCraftStoreData.States.Empty;
                    break;
                }
            }
            Store.Data = _storeModels;
        }

        /// <summary>
        /// Moves the first Empty slot to the front by shifting the slots before it one place right.
        /// Example: A, B, Empty, C gives Empty, A, B, C. Nothing happens, and the view is not
        /// refreshed, when slot 0 is already empty or no slot is empty.
        /// </summary>
        public void EmptyStoreToFirst() {
            int emptyModelIndex = -1;
            for (int i = 0; i < _storeModels.Count; i++) {
                UISerialCraftStoreData model = _storeModels[i];
                if (model.State == UISerialCraftStoreData.States.Empty) {
                    emptyModelIndex = i;
                    break;
                }
            }
            if (emptyModelIndex != 0 && emptyModelIndex != -1) {
                for (int i = emptyModelIndex; i >= 0; i--) {
                    UISerialCraftStoreData model = _storeModels[i];
                    UISerialCraftStoreData nextModel = i > 0 ? _storeModels[i - 1] : null;
                    if (nextModel != null) {
                        model.Production = nextModel.Production;
                        model.State = nextModel.State;
                    }
                    else {
                        model.Production = null;
                        model.State = UISerialCraftStoreData.States.Empty;
                    }
                }
                Store.Data = _storeModels;
            }
        }

        /// <summary>
        /// Shifts wait slots left, dropping slot 0's recipe. Each slot copies the next Normal slot;
        /// a slot followed by the Unvisible placeholder becomes an empty Normal slot; the first
        /// other slot becomes the new placeholder and the loop stops. Example: r0, r1, -1, Buy,
        /// Empty, Empty gives r1, -1, Unvisible, Buy, Empty, Empty.
        /// </summary>
        public void HideSlot() {
            for (int i = 0; i < _waitModels.Count; i++) {
                UISerialCraftWaitData model = _waitModels[i];
                UISerialCraftWaitData nextModel = i < _waitModels.Count - 1 ? _waitModels[i + 1] : null;
                if (nextModel != null && nextModel.State == UISerialCraftWaitData.States.Normal) {
                    model.RecipeId = nextModel.RecipeId;
                    model.State = UISerialCraftWaitData.States.Normal;
                }
                else {
                    if (nextModel != null && nextModel.State == UISerialCraftWaitData.States.Unvisible) {
                        model.RecipeId = -1;
                        model.State = UISerialCraftWaitData.States.Normal;
                    }
                    else {
                        model.RecipeId = -1;
                        model.State = UISerialCraftWaitData.States.Unvisible;
                        break;
                    }
                }
            }
            Wait.Data = _waitModels;
        }

        /// <summary>
        /// Scanning from the end, the last Unvisible slot becomes Normal and keeps its recipe id,
        /// which is -1 for the placeholder.
        /// </summary>
        public void ShowSlot() {
            for (int i = _waitModels.Count - 1; i >= 0; i--) {
                UISerialCraftWaitData model = _waitModels[i];
                if (model.State == UISerialCraftWaitData.States.Unvisible) {
                    model.State = UISerialCraftWaitData.States.Normal;
                    break;
                }
            }
            Wait.Data = _waitModels;
        }
        
        private void openDiamondsWindow(PointerEventData pointerEventData) {
            PayCmds.ShowBaseUI(0);
        }
    }
}
