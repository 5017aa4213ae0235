/*
 * Shows one crop option of a field as an item point in one of two states, chosen by
 * FieldCropModel.IsAvailable. The item's count is replaced with how many of the recipe's output
 * the player holds in RealStore. Each state has its own hint: an availability hint for the next
 * state and a resource hint for the available state. CloseHint lets the owner dismiss the hints of
 * both views.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.controller.hint;
using Brirerix.gui.comp.crops;
using Brirerix.gui.controls.hints;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.recipes;
using Brirerix.model.provider;
using Mivotix.Di;

namespace Brirerix.gui.controls.crops
{
    public class CropItemViewModel
    {
        public FieldObjectModel Field;
        public FieldCropModel FieldCropModel;
    }

    public class UiCropItem : UiMediatorComposite<CropItemViewModel, CompCropItem>
    {
        [Inject]
        public ResourceProxy resource;
        [Inject]
        public HintUtils HintUtils;
        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;
        [Inject]
        public UIBuilder UIBuilder;

        private UiItemPoint _available;
        private UiItemPoint _next;
        private StateMachine _stateMachine;

        private class UICropStates
        {
            public const string AVAILABLE = "available";
            public const string NEXT = "next";
        }

        protected override void init()
        {
            base.init();
            _available = UIBuilder.BuildProto<UiItemPoint>(View.Available);
            _available.CountFormat = ItemPointCountFormat.CURRENT;

            _next = UIBuilder.BuildProto<UiItemPoint>(View.Next);
            _next.CountFormat = ItemPointCountFormat.CURRENT;

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);

            UIBehaviorBuilder.AddUIState(_stateMachine, UICropStates.AVAILABLE, _available, null);
            UIBehaviorBuilder.AddUIState(_stateMachine, UICropStates.NEXT, _next, null);
        }

        public override void dataChanged()
        {
            base.dataChanged();
            if (Data == null) return;

            ItemPoint item = getItem();
            // A crop that is not available uses the next view, whose hint also receives the crop's
            // GoodInfo.
            if (!Data.FieldCropModel.IsAvailable)
            {
                _stateMachine.ChangeState(UICropStates.NEXT, true);
                _next.Data = item;
                _next.HintData = HintUtils.GetCropNextHintData(getItem(), Data.FieldCropModel.GoodInfo, _next.View.transform);
            }
            else
            {
                _stateMachine.ChangeState(UICropStates.AVAILABLE, true);
                _available.HintData = HintUtils.GetRespHintData(getItem(), _available.View.transform);
                _available.Data = item;
            }
            // The renderer button is keyed by the plant-slot prefix plus the output item's id.
            View.RendererButton.SetObjectKey(UILinks.PLANT_SLOT + item.id);
        }

        /// <summary>
        /// Returns null when the crop has no RecipeInfo. Otherwise it returns a copy of the output
        /// item with its count replaced by the stored amount. For example, an output of 3 wheat
        /// with 12 in store displays 12.
        /// </summary>
        private ItemPoint getItem()
        {
            RecipeInfo recipeInfo = Data.FieldCropModel.RecipeInfo;
            if (recipeInfo == null) return null;
            // A copy: the recipe's own OutputItem is what a harvest yields.
            ItemPoint item = recipeInfo.OutputItem.cloneItem();
            item.count = resource.RealStore.GetCount(item);
            return item;
        }

        public void CloseHint()
        {
            // Null checks allow this to be called before init has built the views.
            if (_available != null) _available.CloseHint();
            if (_next != null) _next.CloseHint();
        }
    }
}
