/*
 * Moves a recipe instance to another timer uid and keeps RecipeModelsByTimer in step. The old key
 * is removed, TimerUid is updated, and the new key is mapped to the model. A model already stored
 * under the new key is overwritten.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.controller.recipes {
    public class CmdRecipeSetTimer : global::Glib.utils.commands.ICommand
    {
        [Inject] public RecipesProxy RecipesProxy;
        
        private int _recipeUid;
        private int _timerUid;

        public CmdRecipeSetTimer Init(int recipeUid, int timerUid)
        {
            _recipeUid = recipeUid;
            _timerUid = timerUid;
            return this;
        }

        public void execute()
        {
            var recipeModel = RecipesProxy.GetRecipeModel(_recipeUid);
            if (recipeModel == null) return;
            // The old key is removed only when present. A recipe still at -1 was never indexed, so
            // there is nothing to remove.
            if(RecipesProxy.RecipeModelsByTimer.ContainsKey(recipeModel.TimerUid))
            {
                RecipesProxy.RecipeModelsByTimer.Remove(recipeModel.TimerUid);
            }
            recipeModel.TimerUid = _timerUid;
            RecipesProxy.RecipeModelsByTimer[_timerUid] = recipeModel;
        }
    }
}
