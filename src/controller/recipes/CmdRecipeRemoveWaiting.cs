/*
 * Removes an object's waiting recipe entry from RecipesProxy. CmdRecipeCompleteHandle reaches it
 * through RecipesCmds.RemoveWaiting.
 */
using Brirerix.model.proxy;
using Mivotix.Di;
using Brirerix.objects;

namespace Brirerix.controller.recipes 
{
    public class CmdRecipeRemoveWaiting : global::Glib.utils.commands.ICommand
    {
        [Inject] public RecipesProxy RecipesProxy;
        
        BrirerixObjectModel _model;
        
        public CmdRecipeRemoveWaiting Init(BrirerixObjectModel model)
        {
            _model = model;
            return this;
        }
        public void execute()
        {
            RecipesProxy.RemoveWaiting(_model);
        }
    }
}
