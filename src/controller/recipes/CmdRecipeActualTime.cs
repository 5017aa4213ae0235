/*
 * Shifts the timer of a recipe instance by an offset through TimersCmds, then dispatches
 * ActualRecipe with the recipe uid. Init stores the arguments and returns the command, so
 * RecipesCmds can chain it straight into execute.
 */
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.model.proxy.recipes;
using Brirerix.controller.timers;

namespace Brirerix.controller.recipes {
    public class CmdRecipeActualTime : global::Glib.utils.commands.ICommand
    {
        [Inject] public RecipesProxy RecipesProxy;
        [Inject] public RecipesSignals RecipesSignals;
        [Inject] public TimersCmds TimersCmds;
        
        private int _recipeUid;
        private int _timeOffset;
        public CmdRecipeActualTime Init(int recipeUid, int timeOffset)
        {
            _recipeUid = recipeUid;
            _timeOffset = timeOffset;
            return this;   
        }

        public void execute()
        {
            var recipe = RecipesProxy.GetRecipeModel(_recipeUid);
            // An unknown recipe uid leaves the timers untouched and dispatches no signal.
            if (recipe == null) return;
            TimersCmds.ActualTimerOffset(recipe.TimerUid, _timeOffset);
            RecipesSignals.ActualRecipe.dispatch(_recipeUid);
        }
    }
}
