/*
 * Offers one method per recipe command. Each method gets the command from the injector, passes the
 * arguments to Init and executes it at once. A call's effects, including any signals, have
 * therefore run when it returns. Commands call back into this class. For example, AddWaiting leads
 * to StartRecipe or CompleteRecipeHandle, and CompleteRecipeHandle then calls RemoveWaiting.
 */
using Brirerix.objects;

using Mivotix.Di;

using Brirerix.model.proxy.recipes;

namespace Brirerix.controller.recipes {

    public class RecipesCmds
    {
        [Inject] public IInjector Injector;

        public void CollectRecipe(int recipeUid)
        {
            Injector.GetInstance<CmdRecipeCollect>().Init(recipeUid).execute();
        }
        /// <summary>
        /// The timer is removed by default; pass false to keep it while still marking the recipe
        /// complete.
        /// </summary>
        public void CompleteRecipe(int recipeUid, bool removeTimer = true)
        {
            Injector.GetInstance<CmdRecipeComplete>().Init(recipeUid, removeTimer).execute();
        }
        
        public void SetTimer(int recipeUid, int timerUid)
        {
            Injector.GetInstance<CmdRecipeSetTimer>().Init(recipeUid, timerUid).execute();
        }
        
        public void StartRecipe(int recipeUid)
		{
		    Injector.GetInstance<CmdRecipeStart>().Init(recipeUid).execute();
		}
        
        public void ActualTimeOffset(int recipeUid, int timeOffset)
        {
            Injector.GetInstance<CmdRecipeActualTime>().Init(recipeUid, timeOffset).execute();
        }
        /// <summary>
        /// Loading is asynchronous. The models are stored only when the server replies, and
        /// RecipesSignals.Inited marks the end.
        /// </summary>
        public void Init()
        {
            Injector.GetInstance<CmdRecipesInit>().execute();
        }

        public void Activate()
        {
            Injector.GetInstance<CmdRecipesActivate>().execute();
        }

        public void RemoveWaiting(BrirerixObjectModel objectModel)
        {
            Injector.GetInstance<CmdRecipeRemoveWaiting>().Init(objectModel).execute();
        }

        public void AddWaiting(BrirerixObjectModel objectModel, RecipeModel recipeModel)
        {
            Injector.GetInstance<CmdRecipeAddWaiting>().Init(objectModel, recipeModel).execute();
        }
        
        /// <summary>
        /// The default -1 adds the recipe without a timer index entry.
        /// </summary>
        public void AddRecipe(int uid, int recipeId, int state, int timerUid = -1)
        {
            Injector.GetInstance<CmdRecipeAdd>().Init(uid, recipeId, state, timerUid).execute();
        }

        public void CompleteRecipeHandle(BrirerixObjectModel objectModel, RecipeModel recipe)
        {
            Injector.GetInstance<CmdRecipeCompleteHandle>().Init(objectModel, recipe).execute();
        }
    }
}
