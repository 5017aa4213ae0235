/*
 * Attaches a recipe instance to an object as waiting, then either finishes or starts it.
 * isComplete decides. State 2 counts as complete. State 1 counts as complete once GetTimeRemain is
 * 0 or less. Any other state leads to StartRecipe. The waiting entry is added first because
 * CompleteRecipeHandle does nothing unless RecipesProxy already holds one for the object.
 */
using Brirerix.model.items;
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.model.proxy.recipes;
using Brirerix.model.proxy.timers;
using Brirerix.model.provider;
using Brirerix.objects;

namespace Brirerix.controller.recipes {
    public class CmdRecipeAddWaiting : global::Glib.utils.commands.ICommand
    {
        [Inject] public RecipesProxy RecipesProxy;
        [Inject] public RecipesCmds RecipesCmds;
        [Inject] public RecipesProvider RecipesProvider;
        [Inject] public TimersProxy TimersProxy;
        [Inject] public TimersProvider TimersProvider;

        private BrirerixObjectModel _model;
        private RecipeModel _recipe;

        public CmdRecipeAddWaiting Init(BrirerixObjectModel model, RecipeModel recipe)
        {
            _model = model;
            _recipe = recipe;
            return this;
        }

        public void execute()
        {
            // Nothing is registered for a destroyed or missing object, or for a missing recipe.
            if (_model == null || _model.IsDestroyed) return;
            if (_recipe == null) return;

            RecipesProxy.AddWaiting(_model, _recipe);

            if (isComplete())
            {
                // For example, a state 1 recipe with 0 seconds left goes here.
                // CompleteRecipeHandle then removes the waiting entry that was just added and
                // refreshes the plant's or animal's time.
                RecipesCmds.CompleteRecipeHandle(_model, _recipe);
            }
            else
            {
                RecipesCmds.StartRecipe(_recipe.Uid);
            }
        }

        private bool isComplete()
        {
            if (_recipe != null)
            {
                if (_recipe != null && _recipe.State == 2)
                {
                    return true;
                }
                else if (_recipe.State == 1)
                {
                    // Overdue recipes count too. A remaining time of -5 is treated as complete.
                    if (RecipesProvider.GetTimeRemain(_recipe.Uid) <= 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
