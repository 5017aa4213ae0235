using Mivotix.Di;
using Brirerix.model.proxy;
using Brirerix.model.proxy.recipes;

namespace Brirerix.conditions
{
	/// <summary>
	/// res_inHandle/elementId: holds while a finished recipe that made the element waits to be
	/// collected.
	/// </summary>
	public class _Cond_Res_inHandle : BaseCondition
	{
		[Inject] public RecipesProxy RecipesProxy;

		public override bool isTrue
		{
			get
			{
				foreach (RecipeModel model in RecipesProxy.RecipeModels.Values)
				{
					if (model.State != RecipeStates.Complete) continue;
					RecipeInfo info = RecipesProxy.GetRecipeInfo(model.RecipeId);
					if (info != null && info.OutputItem != null && info.OutputItem.id == intParam(0)) return true;
				}
				return false;
			}
		}
	}
}
