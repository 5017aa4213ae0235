/*
 * Holds when any recipe model is in Work and its recipe outputs the element id in segment 0.
 */
using Mivotix.Di;
using Brirerix.model.proxy;
using Brirerix.model.proxy.recipes;

namespace Brirerix.conditions
{
	/// <summary>
	/// res_inCraft/elementId: holds while a running recipe makes the element.
	/// </summary>
	public class _Cond_Res_inCraft : BaseCondition
	{
		[Inject] public RecipesProxy RecipesProxy;

		public override bool isTrue
		{
			get
			{
				foreach (RecipeModel model in RecipesProxy.RecipeModels.Values)
				{
					if (model.State != RecipeStates.Work) continue;
					RecipeInfo info = RecipesProxy.GetRecipeInfo(model.RecipeId);
					// Recipes with no info or no output item are skipped; an unparsable id
					// compares as 0.
					if (info != null && info.OutputItem != null && info.OutputItem.id == intParam(0)) return true;
				}
				return false;
			}
		}
	}
}
