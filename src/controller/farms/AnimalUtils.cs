using System;
using Mivotix.Di;
using Brirerix.model.proxy;
using Brirerix.model.proxy.farms;

namespace Brirerix.controller.farms
{
  public class AnimalUtils
  {
    [Inject]
    public RecipesProxy RecipesProxy;

    /// <summary>
    /// Ready means the animal holds a recipe (RecipeState 1) whose recipe model has reached state
    /// 2; a held recipe that is missing from the proxy throws.
    /// </summary>
    public bool IsAnimalReady(AnimalObjectModel animalObjectModel)
    {
      if (animalObjectModel.RecipeState != 1)
      {
        return false;
      }

      var recipeModel = RecipesProxy.GetRecipeModel(animalObjectModel.RecipeUid);
      if (recipeModel == null)
        throw new Exception("recipeModel == null! animalObjectModel.RecipeUid=" + animalObjectModel.RecipeUid);

      return recipeModel.State == 2;
    }

    /// <summary>
    /// Returns null when the animal holds no recipe, so callers must handle a null recipe.
    /// </summary>
    public model.proxy.recipes.RecipeModel GetAnimalRecipe(AnimalObjectModel animalObjectModel)
    {
      if (animalObjectModel.RecipeState != 1)
      {
        return null;
      }

      return RecipesProxy.GetRecipeModel(animalObjectModel.RecipeUid);
    }
  }
}
