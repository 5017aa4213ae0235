/*
 * Shows the icon of the product stored in a slot. The view is shown only when the product, its
 * recipe info and the output item's info all resolve. If any lookup fails or Data is null, the
 * view is hidden. Activation is toggled only when it differs from the wanted state.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	using provider = Brirerix.model.provider;
	using model = Brirerix.model;
	using recipes = Brirerix.model.proxy.recipes;
	using comp = Brirerix.gui.comp.serialCrafting;

	public class UISerialCraftStoreNormal : UiMediatorComposite<UISerialCraftStoreData, comp.CompSerialCraftStoreNormalState>
	{
		[Mivotix.Di.Inject]
		public provider.IItemInfoProvider ItemInfoProvider;

		[Mivotix.Di.Inject]
		public model.proxy.RecipesProxy  RecipesProxy;

		public UISerialCraftStoreNormal() {}

		public override void dataChanged ()
		{
			base.dataChanged();
			bool isOpen = false;
			if(Data != null && Data.Production != null)
			{
				recipes.RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(Data.Production.RecipeId);
				if(recipeInfo != null)
				{
					model.items.ItemInfo info = ItemInfoProvider.getInfo(recipeInfo.OutputItem);
					if(info != null)
					{
						if(!View.gameObject.activeSelf)
							View.gameObject.SetActive(true);
                        isOpen = true;
						View.Image.Validate( info.GetIcon() );
					}
				}
			}
            
			if(!isOpen && View.gameObject.activeSelf)
				View.gameObject.SetActive(false);
		}
	}

}
