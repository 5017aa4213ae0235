/*
 * Shows a crafting recipe as one of two item-point views, chosen by comparing the recipe's
 * AcceptLevel with the player's level. A locked recipe uses the "next" view with a name-and-access
 * hint. An unlocked recipe uses the "current" view with a craft hint. Both views are built and
 * registered as states in init. dataChanged picks the state, turns the recipe id into an ItemPoint
 * and keys the renderer button by that item's id.
 */
using Brirerix.confs.craft;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.controller.hint;
using Brirerix.gui.comp.crafting;
using Brirerix.gui.controls.hints;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.recipes;
using Brirerix.model.provider;
using Mivotix.Di;

namespace Brirerix.gui.controls.crafting
{
    public class CraftRecipeViewModel
    {
        public CraftObjectModel Model;
        public CraftItemInfo ItemInfo;
    }

    public class UiCraftRecipe : UiMediatorComposite<CraftRecipeViewModel, CompCraftRecipe>
    {
        [Inject]
        public LevelsProxy LevelsProxy;
        [Inject]
        public RecipesProvider RecipesProvider;
        [Inject]
        public HintUtils HintUtils;
        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;
        [Inject]
        public UIBuilder UIBuilder;

        private UiItemPoint _current;
        private UiItemPoint _next;
        private StateMachine _stateMachine;

        protected override void init()
        {
            base.init();

            _current = UIBuilder.BuildPrototypeItemPoint(View.Current);
            _current.CountFormat = ItemPointCountFormat.CURRENT;

            _next = UIBuilder.BuildPrototypeItemPoint(View.Next);
            _next.CountFormat = ItemPointCountFormat.CURRENT;

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);

            UIBehaviorBuilder.AddUIState(_stateMachine, States.CUREENT, _current, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.NEXT, _next, this);

            // The locked-state hint is built once, with null item arguments, and appears after a
            // 0.1 delay.
            _next.HintData = HintUtils.GetItemHintData(null, null, ItemPointHintType.NameAndAccessInfo);
            _next.HintData.WaitingTime = 0.1f;
        }

        public override void dataChanged()
        {
            base.dataChanged();
            if (Data == null) return;

            ItemPoint item = RecipesProvider.RecipeToItemPoint(Data.ItemInfo.RecipeId);
            // The comparison is strict. For example, with AcceptLevel 5, level 4 shows NEXT and
            // level 5 shows CURRENT.
            if (Data.ItemInfo.AcceptLevel > LevelsProxy.Level)
            {
                _stateMachine.ChangeState(States.NEXT, true);
                _next.Data = item;
            }
            else
            {
                _stateMachine.ChangeState(States.CUREENT, true);
                // The craft hint depends on the recipe id, so it is rebuilt on every data change.
                // A waiting time of 0 shows it with no delay.
                _current.HintData = HintUtils.GetCraftHintData(Data.ItemInfo.RecipeId, _current.View.transform);
                _current.HintData.WaitingTime = 0;
                _current.Data = item;
            }
            // The key combines the craft-recipe prefix with the output item's id, so each recipe's
            // button gets its own key.
            View.RendererButton.SetObjectKey(UILinks.CRAFT_RECIPE + item.id);
        }

        private class States
        {
            public const string CUREENT = "current";
            public const string NEXT = "next";
        }
    }
}
