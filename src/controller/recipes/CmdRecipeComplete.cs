/*
 * Marks a recipe instance complete. It first removes the recipe's timer through TimersCmds when
 * asked to. Then, if the recipe is not already in state 2, it drops the recipe from the timer
 * index, sets the timer model's Time to -1, sets TimerUid to -1 and the state to 2, and dispatches
 * CompleteRecipe.
 */
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.controller.timers;
using Brirerix.model.provider;
using Brirerix.confs;

namespace Brirerix.controller.recipes {
    public class CmdRecipeComplete : global::Glib.utils.commands.ICommand
    {
        [Inject] public RecipesProxy RecipesProxy;
        [Inject] public TimersProxy TimersProxy;
        [Inject] public TimersCmds TimersCmds;

        [Inject] public RecipesSignals RecipesSignals;

        private int _recipeUid;
        private bool _removeTimer;

        public CmdRecipeComplete Init(int recipeUid, bool removeTimer)
        {
            _recipeUid = recipeUid;
            _removeTimer = removeTimer;
            return this;
        }

        public void execute()
        {
            var recipeModel = RecipesProxy.GetRecipeModel(_recipeUid);
            if(recipeModel == null) return;
            
            // This runs before the state check, so the timer is removed even for a recipe that is
            // already complete.
            if (_removeTimer) {
                TimersCmds.RemoveTimer(recipeModel.TimerUid);
            }
            // An already complete recipe keeps its data and gets no second CompleteRecipe signal.
            if(recipeModel.State == 2) return;
            
            RecipesProxy.RecipeModelsByTimer.Remove(recipeModel.TimerUid);
        
            var timerModel = TimersProxy.GetTimerModel(recipeModel.TimerUid, false);
            if (timerModel != null)
            {
                // -1 marks an unset wait time. CmdRecipeStart reads this marker to decide whether
                // to set the configured duration again.
                timerModel.Time = -1;
            }
            
            recipeModel.TimerUid = -1;
            recipeModel.State = 2;

            // Dispatched only on a real change into state 2.
            RecipesSignals.CompleteRecipe.dispatch(_recipeUid);
        }
    }
}
