/*
 * Starts or resumes a recipe instance. If no timer exists under its TimerUid, one is added at the
 * server's current time. A timer whose Time is -1 gets the recipe's configured duration. The
 * recipe moves to state 1 with a StartRecipe signal only if it was in another state. The timer is
 * then started.
 */
using Brirerix.confs;
using Mivotix.Di;
using Brirerix.model.proxy;
using Brirerix.model.proxy.recipes;
using Brirerix.model.provider;
using Brirerix.controller.timers;
using Brirerix.model.proxy.timers;
using Brirerix.net;
using Brirerix.objects;

namespace Brirerix.controller.recipes 
{
    public class CmdRecipeStart : global::Glib.utils.commands.ICommand
    {
        [Inject] public RecipesProxy RecipesProxy;
        [Inject] public RecipesSignals RecipesSignals;
        [Inject] public TimersCmds TimersCmds;
        [Inject] public TimersProxy TimersProxy;
        [Inject] public IServerTime ServerTime;

        private int _recipeUid;

        public CmdRecipeStart Init(int recipeUid)
        {
            _recipeUid = recipeUid;
            return this;
        }

        public void execute()
        {
            // An unknown uid does nothing; the model fetched below is therefore never null.
            if (!RecipesProxy.ContainsRecipeModel(_recipeUid)) return;

            var recipeModel = RecipesProxy.GetRecipeModel(_recipeUid);
            if (!TimersProxy.ContainsTimerModel(recipeModel.TimerUid))
            {
                TimersCmds.AddTimer(recipeModel.TimerUid, ServerTime.CurrentTime);
            }
            
            var timerModel = TimersProxy.GetTimerModel(recipeModel.TimerUid, false);
            // Only the -1 marker, as written by CmdRecipeComplete, triggers SetWaitTime. A timer
            // that already has a time keeps it.
            if (timerModel.Time == -1)
            {
                TimersCmds.SetWaitTime(recipeModel.TimerUid, RecipesProxy.GetRecipeInfo(recipeModel.RecipeId).Time);
            }
            
            // Calling twice dispatches StartRecipe once, while StartTimer still runs on every
            // call.
            if (recipeModel.State != 1)
            {
                recipeModel.State = 1;
                RecipesSignals.StartRecipe.dispatch(_recipeUid);
            }
            
            TimersCmds.StartTimer(recipeModel.TimerUid);
        }
    }
}
