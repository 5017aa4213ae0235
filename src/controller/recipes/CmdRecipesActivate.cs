/*
 * Activates RecipeService and only then dispatches Activated, so listeners hear the signal after
 * activation has run.
 */
using Mivotix.Di;

namespace Brirerix.controller.recipes 
{
    public class CmdRecipesActivate : global::Glib.utils.commands.ICommand
    {
        [Inject] public RecipesSignals RecipesSignals;
        [Inject] public RecipeService RecipeService;

        public void execute()
        {
            RecipeService.Activate();
            RecipesSignals.Activated.dispatch();
        }
    }
}
