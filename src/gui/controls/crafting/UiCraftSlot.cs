/*
 * Shows one slot of a CraftObjectModel as one of seven views, chosen from the slot model's state.
 * CraftSlotViewDataProvider holds the slot index, the craft object and a BuyAccepting flag.
 * Through injected proxies it resolves the slot model, the output item and the remaining time.
 * While enabled, UiCraftSlot listens to craft signals and re-runs validateData for the slots they
 * concern. The buy, buy-accept and process sub-views get the same provider instance. Buy and
 * buy-accept change its BuyAccepting flag and dispatch signals, and buy-accept and process act
 * through CraftingCmds.
 */
using System;
using System.Linq;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.controller.crafting;
using Brirerix.gui.comp.crafting;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.localizeText;
using Brirerix.modules.storage.model;
using Brirerix.objects;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.recipes;
using Brirerix.model.provider;
using UnityEngine.EventSystems;
using Mivotix.Di;

namespace Brirerix.gui.controls.crafting
{
    public class CraftSlotViewDataProvider
    {
        [Inject]
        public RecipesProxy RecipesProxy;
        [Inject]
        public TimersProvider TimersProvider;

        /// <summary>
        /// State names registered in UiCraftSlot.init. CurrentViewState holds whichever one the
        /// state machine is showing.
        /// </summary>
        public static class States
        {
            public const string READY = "READY";
            public const string PROCCESS = "PROCCESS";
            public const string WAITING = "WAITING";
            public const string EMPTY = "EMPTY";
            public const string BUY_ACCEPT = "BUY_ACCEPT";
            public const string BUY = "BUY";
            public const string NOT_AVAILABLE = "NOT_AVAILABLE";
        }

        /// <summary>
        /// Copied from the state machine's ViewedState at the start of validateData and after each
        /// completed transition.
        /// </summary>
        public string CurrentViewState;
        public int Index;
		public CraftObjectModel Craft;
		/// <summary>
		/// Set by the buy view and cleared by decline. While it is true, the first closed slot
		/// shows BUY_ACCEPT instead of BUY.
		/// </summary>
		public bool BuyAccepting;

        public CraftSlotModel GetModel()
        {
            // Looked up on every call instead of being cached, so callers always see the slot
            // currently stored at Index in Craft.
            return Craft.GetSlotByIndex(Index);
        }

        /// <summary>
        /// Resolves slot, then recipe model by uid, then recipe info by id, then output item. It is
        /// called only for Complete, Wait and Process slots, where the slot holds a recipe.
        /// </summary>
        public ItemPoint GetOutRecipeItem()
        {
            RecipeModel waitingModel = RecipesProxy.GetRecipeModel(GetModel().RecipeUid);
            RecipeInfo waitingRecipeInfo = RecipesProxy.GetRecipeInfo(waitingModel.RecipeId);
            return waitingRecipeInfo.OutputItem;
        }

        /// <summary>
        /// Returns 0 in three cases: the slot's RecipeUid is negative, no recipe model is found, or
        /// the recipe's TimerUid is negative. Otherwise it returns the timer's remaining value.
        /// </summary>
        public int TimeRemain()
        {
            CraftSlotModel model = GetModel();
            if (model.RecipeUid >= 0)
            {
                RecipeModel recipeModel = RecipesProxy.GetRecipeModel(model.RecipeUid);
                if (recipeModel != null && recipeModel.TimerUid >= 0)
                {
                    return TimersProvider.GetTimeRemain(recipeModel.TimerUid);
                }
            }
            return 0;
        }
    }

    public class UiCraftSlot : UiMediatorComposite<CraftSlotViewDataProvider, CompCraftSlot>
    {
        [Inject]
        public CraftSignals CraftSignals;
        [Inject]
        public UIBuilder UIBuilder;
        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;

        private UIMediator _empty;
        private UIMediator _notAvailable;
        private UiCraftSlotBuyAccept _buyAccept;
        private UiCraftSlotBuy _buy;
        private UiItemPoint _ready;
        private UiCraftSlotProccess _proccess;
        private UiItemPoint _waiting;
        private StateMachine _stateMachine;

        protected override void init()
        {
            base.init();
            _empty = UIBuilder.BuildProto(View.Empty);
            _notAvailable = UIBuilder.BuildProto(View.NotAvailable);
            _buyAccept = UIBuilder.BuildProto<UiCraftSlotBuyAccept>(View.BuyAccept);
            _buy = UIBuilder.BuildProto<UiCraftSlotBuy>(View.Buy);
            _ready = UIBuilder.BuildPrototypeItemPoint(View.Ready);
            // The ready view shows the finished output without its automatic hint.
            _ready.AutoHint = false;
            _proccess = UIBuilder.BuildProto<UiCraftSlotProccess>(View.Proccess);
            _waiting = UIBuilder.BuildPrototypeItemPoint(View.Waiting);

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
            UIBehaviorBuilder.AddUIState(_stateMachine, CraftSlotViewDataProvider.States.READY, _ready, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, CraftSlotViewDataProvider.States.PROCCESS, _proccess, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, CraftSlotViewDataProvider.States.WAITING, _waiting, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, CraftSlotViewDataProvider.States.EMPTY, _empty, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, CraftSlotViewDataProvider.States.BUY, _buy, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, CraftSlotViewDataProvider.States.NOT_AVAILABLE, _notAvailable, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, CraftSlotViewDataProvider.States.BUY_ACCEPT, _buyAccept, this);
        }

        protected override void enable()
        {
            base.enable();
            // All four craft signals are subscribed only while enabled, and disable removes them.
            CraftSignals.SLOT_STATE_CHANGED.add(slotStateChanged);
            CraftSignals.SLOT_MODEL_CHANGED.add(slotModelChanged);
            CraftSignals.BUY_SLOT_START.add(buySlotStart);
            CraftSignals.BUY_SLOT_DECLINE.add(buySlotDecline);
            // Animated transitions finish later, so this keeps CurrentViewState in step with what
            // is actually on screen.
            _stateMachine.TransitionComplete.add(onStateChanged);
        }

        private void onStateChanged()
        {
            if (Data != null) Data.CurrentViewState = _stateMachine.ViewedState;
        }

        private void slotModelChanged(CraftObjectModel craft, int index)
        {
            // Model changes are matched by slot index and redrawn without a transition.
            if (Data.Index == index) validateData(false);
        }

        private void buySlotStart(CraftObjectModel craft, CraftSlotModel model)
        {
            // Compares slot model references, so only the slot being bought reacts and switches
            // between BUY and BUY_ACCEPT.
            if (Data.GetModel() == model)
            {
                validateData(true);
            }
        }

        private void buySlotDecline(CraftObjectModel craft, CraftSlotModel model)
        {
            if (Data.GetModel() == model)
            {
                validateData(true);
            }
        }


        /// <summary>
        /// Besides its own slot, a slot also redraws when it is now the first closed one. For
        /// example, after slot 2 opens, slot 3 becomes first closed and moves from NOT_AVAILABLE to
        /// BUY.
        /// </summary>
        private void slotStateChanged(CraftObjectModel craft, CraftSlotModel slot)
        {
            if (Data.GetModel() == slot)
            {
                validateData(true);
            }
            else if (Data.Craft.IsFirstClosedSlot(Data.GetModel()))
            {
                validateData(true);
            }
        }

        protected override void disable()
        {
            _stateMachine.TransitionComplete.remove(onStateChanged);
            CraftSignals.SLOT_STATE_CHANGED.remove(slotStateChanged);
			CraftSignals.BUY_SLOT_START.remove(buySlotStart);
			CraftSignals.BUY_SLOT_DECLINE.remove(buySlotDecline);
			CraftSignals.SLOT_MODEL_CHANGED.remove(slotModelChanged);
            base.disable();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            validateData(false);
        }

        private void validateData(bool useTransition)
        {
            // Signals can arrive before data is assigned. Without data there is nothing to
            // resolve.
            if (Data == null) return;
            Data.CurrentViewState = _stateMachine.ViewedState;
            switch (Data.GetModel().State)
            {
                case CraftSlotStates.Closed:
                    // Only the first closed slot can be bought. For example, if slots 3, 4 and 5
                    // are closed, slot 3 shows BUY or BUY_ACCEPT and slots 4 and 5 show
                    // NOT_AVAILABLE.
                    if (Data.Craft.IsFirstClosedSlot(Data.GetModel()))
                    {
                        if (Data.BuyAccepting)
                        {
                            // The buy sub-views receive the shared provider itself, so flag
                            // changes they make are seen here on the next validation.
                            _buyAccept.Data = Data;
                            _stateMachine.ChangeState(CraftSlotViewDataProvider.States.BUY_ACCEPT, useTransition);
                        }
                        else
                        {
                            _buy.Data = Data;
                            _stateMachine.ChangeState(CraftSlotViewDataProvider.States.BUY, useTransition);
                        }
                    }
                    else
                    {
                        _stateMachine.ChangeState(CraftSlotViewDataProvider.States.NOT_AVAILABLE, useTransition);
                    }

                    break;
                case CraftSlotStates.Complete:
                    // Ready and waiting views show the recipe's output item, not the slot
                    // provider.
                    _ready.Data = Data.GetOutRecipeItem();
                    _stateMachine.ChangeState(CraftSlotViewDataProvider.States.READY, useTransition);
                    break;
                case CraftSlotStates.Empty:
                    _stateMachine.ChangeState(CraftSlotViewDataProvider.States.EMPTY, useTransition);

                    break;
                case CraftSlotStates.Process:
                    _proccess.Data = Data;
                    _stateMachine.ChangeState(CraftSlotViewDataProvider.States.PROCCESS, useTransition);
                    break;
                case CraftSlotStates.Wait:
                    _waiting.Data = Data.GetOutRecipeItem();
                    _stateMachine.ChangeState(CraftSlotViewDataProvider.States.WAITING, useTransition);
                    break;
            }
            // The renderer button is keyed by the slot model's LocalId, whatever state was chosen.
            View.RendererButton.SetObjectKey(UILinks.CRAFT_WAITING_SLOT + Data.GetModel().LocalId);
        }
    }

    /// <summary>
    /// First step of buying a closed slot. A click asks the slot to switch to its confirmation
    /// view.
    /// </summary>
    public class UiCraftSlotBuy : UiMediatorComposite<CraftSlotViewDataProvider, CompCraftSlotBuy>
    {
        [Inject]
        public CraftSignals CraftingSignals;

        protected override void enable()
        {
            base.enable();
            View.Btn.Click.add(_clicked);
        }

        private void _clicked(PointerEventData obj)
        {
            if (Data == null) return;
            var model = Data.GetModel();
            if (model == null) return;
            // The flag is set before dispatch, so the revalidation triggered by BUY_SLOT_START
            // picks BUY_ACCEPT.
            Data.BuyAccepting = true;
            CraftingSignals.BUY_SLOT_START.dispatch(this.Data.Craft, model);
        }

        protected override void disable()
        {
            View.Btn.Click.remove(_clicked);
            base.disable();
        }
    }

    public class UiCraftSlotBuyAccept : UiMediatorComposite<CraftSlotViewDataProvider, CompCraftSlotBuyAccept>
    {
        [Inject]
        public CraftingCmds CraftingCmds;
        [Inject]
        public CraftSignals CraftingSignals;
        [Inject]
        public UIBuilder UIBuilder;

        private UiItemPoint _cost;

        protected override void init()
        {
            base.init();
            // The confirmation text uses a fixed localization link. The cost item point is owned
            // by this mediator.
            View.Text.Data = new TextData(){TextLink = "WindowCrafting.Buy"};
            _cost = UIBuilder.BuildItemPoint(View.Cost, this);
        }

        protected override void enable()
        {
            base.enable();
            View.BtnAccept.Click.add(_onAcceptClicked);
            View.BtnDecline.Click.add(_onDeclineClicked);
        }

        private void _onDeclineClicked(PointerEventData d)
        {
            // Null-conditional access covers both missing data and a missing slot model.
            var model = Data?.GetModel();
            if (model != null)
            {
                // The flag is cleared before dispatch, so the revalidation on BUY_SLOT_DECLINE
                // returns the slot to BUY.
                Data.BuyAccepting = false;
                CraftingSignals.BUY_SLOT_DECLINE.dispatch(this.Data.Craft, model);
            }
        }

        private void _onAcceptClicked(PointerEventData d)
        {
            var model = Data?.GetModel();
            if (model != null)
            {
                // The purchase goes through CraftingCmds.BuySlot with the craft object and this
                // view's RectTransform.
                CraftingCmds.BuySlot(Data.Craft, gameObject.transform as UnityEngine.RectTransform);
            }

        }

        protected override void disable()
        {
            View.BtnAccept.Click.remove(_onAcceptClicked);
            View.BtnDecline.Click.remove(_onDeclineClicked);
            base.disable();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            // The price comes from the craft's slot configuration at this Index, and only the
            // first cost entry is shown. That cost also decides the accept button's sound:
            // diamonds or coins.
            var info = this.Data.Craft.CraftInfo.Slots[Data.Index];
            _cost.Data = info.Cost[0];
            if (ResID.isDiamonds(_cost.Data))
            {
                this.View.BtnAccept.SoundKey = "btn_diamonds";
            }
            else
            {
                this.View.BtnAccept.SoundKey = "btn_coins";
            }
        }
    }

    public class UiCraftSlotProccess : UiMediatorComposite<CraftSlotViewDataProvider, CompCraftSlotProccess>
    {
        [Inject]
        public CraftingCmds cmds;
        [Inject]
        public RecipesProxy RecipesProxy;
        [Inject]
        public RecipesProvider RecipesProvider;
        [Inject]
        public UIBuilder UIBuilder;

        private UiTimer _timer;
        private UiItemPoint _itemPoint;
        private Brirerix.gui.controls.btns.UiSkipBtn _btnBuy;

        protected override void init()
        {
            base.init();
            _itemPoint = UIBuilder.BuildItemPoint(View.ItemPoint, this);
			_itemPoint.AutoHint = false;
			_itemPoint.TextVisible = true;
            _btnBuy = UIBuilder.BuildSkipBtn(View.Btn, this, ItemPointCountFormat.CURRENT);
            _timer = UIBuilder.BuildTimer(View.Timer, this);
        }

        protected override void enable()
        {
            base.enable();
            // The skip button's Btn can be null. Then no click is bound, and disable checks again
            // before removing it.
            if (_btnBuy.Btn == null) return;
            _btnBuy.Btn.Click.add(onSkipClick);
            _btnBuy.Btn.SetObjectKey(UILinks.CRAFT_SLOT_SKIP_BTN);
        }

        protected override void disable()
        {
            if (_btnBuy.Btn != null)
            {
                _btnBuy.Btn.Click.remove(onSkipClick);
            }
            base.disable();
        }

        private void onSkipClick(PointerEventData obj)
        {
            CraftSlotModel model = Data?.GetModel();
            if (model != null)
            {
                // Skipping targets the slot by its LocalId within this craft object.
                cmds.Skip(Data.Craft, model.LocalId, gameObject.transform as UnityEngine.RectTransform);
            }
        }

        public override void dataChanged()
        {
            base.dataChanged();
            // The timer's value comes from TimersProvider via the recipe's TimerUid. The skip
            // button's time below comes from RecipesProvider by recipe uid.
            _timer.Data = Data.TimeRemain();
            _itemPoint.Data = Data.GetOutRecipeItem();

            RecipeModel waitingModel = RecipesProxy.GetRecipeModel(Data.GetModel().RecipeUid);
            RecipeInfo waitingRecipeInfo = RecipesProxy.GetRecipeInfo(waitingModel.RecipeId);
            int timeRemain = RecipesProvider.GetTimeRemain(waitingModel.Uid);

            // The skip button gets the recipe's SkipId together with the remaining time.
            _btnBuy.Data = new btns.SkipBtnData { SkipId = waitingRecipeInfo.SkipId, TimeRemain = timeRemain };
        }
    }
}
