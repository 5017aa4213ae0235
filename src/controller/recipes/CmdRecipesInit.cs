/*
 * Asks the server bridge for the saved recipe instances. When the reply arrives, the models are
 * stored by uid, and also by timer uid when TimerUid is not -1. Inited is dispatched in both
 * cases. addOnce means the reply handler runs for a single response only.
 */
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.model.proxy.recipes;
using System.Collections.Generic;

namespace Brirerix.controller.recipes {
    public class CmdRecipesInit : global::Glib.utils.commands.ICommand
    {
        [Inject] public RecipesSignals RecipesSignals;
        [Inject] public RecipesProxy RecipesProxy;
        [Inject] public INetBridge_Utils Srv;

        public void execute()
        {
            Srv.RecipesInit().addOnce(requestComplete);
        }

        private void requestComplete(List<RecipeModel> recipeModels)
        {
            // A null reply still reaches the Inited dispatch, so startup continues with no
            // recipes.
            if (recipeModels != null)
            {
                foreach (RecipeModel recipeModel in recipeModels)
                {
                    // Two models with the same uid overwrite each other; the later one in the list
                    // wins.
                    RecipesProxy.RecipeModels[recipeModel.Uid] = recipeModel;
                    if(recipeModel.TimerUid != -1)
                    {
                        RecipesProxy.RecipeModelsByTimer[recipeModel.TimerUid] = recipeModel;
                    }
                }
            }
            RecipesSignals.Inited.dispatch();
        }
    }
}
