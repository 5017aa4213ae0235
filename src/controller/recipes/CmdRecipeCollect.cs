/*
 * Collects a finished recipe instance. The recipe must be in state 2. CollectRecipe is dispatched
 * while the model is still in RecipeModels. The model is then dropped from RecipeModels and from
 * the waiting entries, and RemoveRecipe is dispatched.
 */
using System;
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.confs;

namespace Brirerix.controller.recipes {

    public class CmdRecipeCollect : global::Glib.utils.commands.ICommand
    {
        [Inject] public RecipesProxy RecipesProxy;
        [Inject] public RecipesSignals RecipesSignals;

        private int _recipeUid;
        public CmdRecipeCollect Init(int recipeUid)
        {
            _recipeUid = recipeUid;
            return this;   
        }
        public void execute()
        {
            var recipe = RecipesProxy.GetRecipeModel(_recipeUid);
            // An unknown uid returns quietly. A known recipe that is not in state 2 throws
            // instead.
            if (recipe == null) return;
            if (recipe.State != 2){
                throw new Exception("recipe.State!=RecipeStates.Complete! state=" + recipe.State + " recipeId=" + recipe.RecipeId);
            }

            // At this dispatch the model can still be found by uid; by the time RemoveRecipe is
            // dispatched it is gone.
            RecipesSignals.CollectRecipe.dispatch(_recipeUid);
            
            RecipesProxy.RecipeModels.Remove(_recipeUid);
            RecipesProxy.RemoveWaiting(_recipeUid);

            RecipesSignals.RemoveRecipe.dispatch(_recipeUid);
        }
    }
}
