/*
 * Shows one recipe's product in one of two item points, switched through a state machine built in
 * init. The current point is used for products the player's level allows, and the next point for
 * locked products. The next point carries a name-and-access hint made once in init. The current
 * point gets a craft hint rebuilt for each recipe.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using stateMachine = Brirerix.controller.behaviors.stateMachine;
	using items = Brirerix.items;
	using recipes = Brirerix.model.proxy.recipes;
	using LevelsProxy = Brirerix.model.proxy.LevelsProxy;
	using provider = Brirerix.model.provider;
	using controller = Brirerix.controller;
	using utils = Brirerix.gui.utils;
	using confs = Brirerix.confs;
	using comp = Brirerix.gui.comp.serialCrafting;

	public class UISerialCraftRecipeRenderer : UiMediatorComposite<recipes.RecipeInfo, comp.CompSerialCraftRecipe>
	{
		[Mivotix.Di.Inject]
		public LevelsProxy LevelsProxy;

		[Mivotix.Di.Inject]
		public provider.RecipesProvider RecipesProvider;

		[Mivotix.Di.Inject]
		public controller.hint.HintUtils HintUtils;

		[Mivotix.Di.Inject]
		public utils.UIBehaviorBuilder UIBehaviorBuilder;

		[Mivotix.Di.Inject]
		public confs.ItemAccessProvider ItemAccessProvider;

		[Mivotix.Di.Inject]
		public utils.UIBuilder UIBuilder;

		private class States
		{
			public const string CUREENT = "current";
			public const string NEXT = "next";
		}

		private UiItemPoint _current;
		private UiItemPoint _next;
		private stateMachine.StateMachine _stateMachine;

		public UISerialCraftRecipeRenderer () {}
		protected override void init ()
		{
			base.init();
			_current = UIBuilder.BuildPrototypeItemPoint(View.Current);
			_current.CountFormat = utils.ItemPointCountFormat.CURRENT;
			_next = UIBuilder.BuildPrototypeItemPoint(View.Next);
			_next.CountFormat = utils.ItemPointCountFormat.CURRENT;
			
			_stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
			UIBehaviorBuilder.AddUIState(_stateMachine, States.CUREENT, _current, this);
			UIBehaviorBuilder.AddUIState(_stateMachine, States.NEXT, _next, this);

			_next.HintData = HintUtils.GetItemHintData( null, null, gui.controls.hints.ItemPointHintType.NameAndAccessInfo );
            _next.HintData.WaitingTime = 0.1f;
		}

		public override void dataChanged ()
		{
			base.dataChanged();
			if(Data == null)
				return;
			items.ItemPoint product = RecipesProvider.RecipeToItemPoint(Data.Id);
			// Example: an item unlocked at level 12, seen at player level 10, shows as next; at
			// level 12 or higher it shows as current.
			if(ItemAccessProvider.GetLevel(product.id, product.type) > LevelsProxy.Level)
			{
				_stateMachine.ChangeState( States.NEXT, true );
                _next.Data = product;
			}
			else
			{
				_stateMachine.ChangeState(States.CUREENT, true);
				// Rebuilt on every data change because it takes the recipe id and the current
				// point's transform.
				_current.HintData = HintUtils.GetCraftHintData( Data.Id, _current.View.transform);
                _current.HintData.WaitingTime = 0.1f;
				_current.Data = product;
			}
			// The button's object key is built from the product id, so each recipe's button gets
			// its own key.
			View.RendererButton.SetObjectKey(UILinks.CRAFT_RECIPE + product.id);
		}
	}

}
