/*
 * Renders one waiting slot through a state machine with four child mediators: Normal, Buy, Empty
 * and Unvisible. Init builds them from the view's prefabs and registers them. It also adds custom
 * transitions for Buy to Normal, Buy to Unvisible and Unvisible to Normal; other state changes
 * rely on the machine built with defaultAnimTransition. Each data change selects a state from
 * Data.State without animation. While enabled, the renderer listens to the observer's
 * SetPreviewSlotIcon signal, so the Normal state can preview a recipe for an empty slot.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.serialCrafting;
using Brirerix.gui.utils;
using Mivotix.Di;

namespace Brirerix.gui.controls.serialCrafting
{
    public class UISerialCraftWaitRenderer :
        UiMediatorComposite<UISerialCraftWaitData, CompSerialCraftWaitRenderer>

    {
        #region Di
        [Inject]
        public UIBuilder UIBuilder;

        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;
        #endregion

        private UISerialCraftWaitNormal _normalState;
        private UISerialCraftWaitBuy _buyState;
        private UIMediator _emptyState;
        private UIMediator _unvisibleState;

        /// <summary>
        /// These names are the keys registered in init, and ChangeState and TargetState are
        /// compared against them.
        /// </summary>
        private class States
        {
            public const string Normal = "Normal";
            public const string Empty = "Empty";
            
            public const string Buy = "Buy";
            public const string Unvisible = "Unvisible";
        }

        /// <summary>
        /// Taken from the first non-null Data after enabling and kept until disable. Later data
        /// carrying a different observer does not replace it.
        /// </summary>
        private UISerialCraftingObserver _observer;
        private StateMachine _stateMachine;

        public UISerialCraftWaitRenderer() : base()
        {
        }
        public StateMachine StateMachine => _stateMachine;
        public UISerialCraftWaitNormal NormalState => _normalState;

        protected override void init()
        {
            base.init();

            _normalState = UIBuilder.BuildProto<UISerialCraftWaitNormal>(View.NormalPrefab);
            _buyState = UIBuilder.BuildProto<UISerialCraftWaitBuy>(View.BuyPrefab);
            _emptyState = UIBuilder.BuildProto<UIMediator>(View.EmptyPrefab);
            _unvisibleState = UIBuilder.BuildProto<UIMediator>(View.UnvisiblePrefab);

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, defaultAnimTransition: true);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.Normal, _normalState);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.Buy, _buyState);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.Empty, _emptyState);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.Unvisible, _unvisibleState);
            {
                var transition = new UIWaitTransitionFromBuyToNormal(NormalState, _buyState);
                // Each transition is injected before it is registered, so its dependencies are set
                // before the machine can run it.
                injector.InjectInto(transition);
                _stateMachine.AddTransition(States.Buy, States.Normal, transition);
            }
            {
                var transition = new UIWaitTransitionFromBuyToUnvisible(_buyState);
                injector.InjectInto(transition);
                _stateMachine.AddTransition(States.Buy, States.Unvisible, transition);
            }
            {
                var transition = new UIWaitTransitionFromUnvisibleToNormal();
                injector.InjectInto(transition);
                _stateMachine.AddTransition(States.Unvisible, States.Normal, transition);
            }
        }

        public void UpdateState(bool useTransition)
        {
            if (Data == null)
            {
                // Null data always shows the Empty state.
                _stateMachine.ChangeState(States.Empty, useTransition);
            }
            else
            {
                if (_observer == null)
                {
                    _observer = Data.Observer;
                    _observer.SetPreviewSlotIcon.add(SetPreviewSlotIcon);
                }

                switch (Data.State)
                {
                    case UISerialCraftWaitData.States.Buy:
                        _buyState.Data = Data;
                        // Entering Buy also sets the observer's BuySlotEnable flag to true.
                        _observer.BuySlotEnable = true;
                        _stateMachine.ChangeState(States.Buy, useTransition);
                        break;
                    case UISerialCraftWaitData.States.Normal:
                        NormalState.Data = Data;
                        _stateMachine.ChangeState(States.Normal, useTransition);
                        break;
                    case UISerialCraftWaitData.States.Unvisible:
                        // Unvisible is entered without a transition, whatever useTransition says.
                        _stateMachine.ChangeState(States.Unvisible, false);
                        break;
                    default:
                        // The Empty data state and any unlisted value end up here.
                        _stateMachine.ChangeState(States.Empty, useTransition);
                        break;
                }

                // The object key joins the shared prefix with the slot index, so each slot gets
                // its own key.
                SetObjectKey(UILinks.CRAFT_WAITING_SLOT + Data.SlotIndex);
            }
        }

        private void SetPreviewSlotIcon(int slotIndex, int recipeId)
        {
            // The preview only applies to this slot, and only when the machine is heading to
            // Normal. A preview that arrives during a change to Buy or Empty is dropped.
            if (Data == null || Data.SlotIndex != slotIndex || _stateMachine.TargetState != States.Normal) return;
            // A slot that already has a recipe clears the preview. For example, with Data.RecipeId
            // 7 the preview becomes -1 and recipe 7 stays; with Data.RecipeId -1 and recipeId 3,
            // recipe 3 is shown.
            NormalState.PreviewRecipeId = Data.RecipeId != -1 ? -1 : recipeId;
        }

        public override void dataChanged()
        {
            base.dataChanged();
            // Data changes never animate.
            UpdateState(false);
        }

        protected override void disable()
        {
            if (_observer != null) _observer.SetPreviewSlotIcon.remove(SetPreviewSlotIcon);
            // Clearing the field makes the next UpdateState after re-enabling subscribe again.
            _observer = null;
            base.disable();
        }
    }
}
