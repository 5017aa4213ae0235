/*
 * Registers a new recipe instance and announces it with AddRecipe. The model is stored by uid in
 * RecipeModels. It is also indexed in RecipeModelsByTimer when a timer uid other than -1 is given.
 * Listeners of AddRecipe can therefore already find it in both maps.
 */
using System;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.model.proxy.recipes;
using Brirerix.net.bridge;
using Brirerix.controller.timers;
using Brirerix.model.proxy.timers;
using Brirerix.net;
using Brirerix.objects;
using Brirerix.model.provider;
using Brirerix.confs;

namespace Brirerix.controller.recipes 
{

    public class CmdRecipeAdd : global::Glib.utils.commands.ICommand
    {
        [Inject] public RecipesProxy RecipesProxy;
        [Inject] public RecipesSignals RecipesSignals;

        private int _uid;
        private int _recipeId;
        private int _state;
        private int _timerUid;

        public CmdRecipeAdd Init(int uid, int recipeId, int state, int timerUid = -1)
        {
            _uid = uid;
            _recipeId = recipeId;
            _state = state;
            _timerUid = timerUid;
            return this;
        }

        public void execute()
        {
            // A duplicate uid throws instead of overwriting, so an existing instance and its timer
            // entry are never silently replaced.
            if(RecipesProxy.ContainsRecipeModel(_uid)){
                throw new Exception("RecipesProxy.ContainsRecipeModel" + _uid);
            }

            var recipeModel = new RecipeModel(){
                Uid = _uid,
                RecipeId = _recipeId,
                State = _state,
                TimerUid = _timerUid
            };
            
            RecipesProxy.RecipeModels[recipeModel.Uid] = recipeModel;
            // -1 is the no-timer marker, matching the default in Init; such recipes stay out of
            // the timer index.
            if(_timerUid != -1){
                RecipesProxy.RecipeModelsByTimer[_timerUid] = recipeModel;
            }
            RecipesSignals.AddRecipe.dispatch(_uid);
        }
    }
}
