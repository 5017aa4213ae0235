/*
 * Checks whether a growing plant's recipe timer has run out and, if it has, asks the server for
 * the plant's actual remaining time before finishing it. execute runs only when IsValid holds and
 * the local remaining time is zero or less. It then removes the plant from the recipes waiting
 * list, locks it under "timeout" and waits once for the server reply. _onActualTime unlocks the
 * plant and checks IsValid again. It then either shifts the recipe by the server's lifetime and
 * registers the time handler again, or completes the recipe and moves the plant to Complete.
 */
using Brirerix.net.bridge;
using Brirerix.objects;
using Brirerix.model.proxy;
using Brirerix.controller.plants;
using Brirerix.controller.recipes;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.recipes;
using Brirerix.model.provider;

namespace Brirerix.controller.farms
{
    public class CmdPlantActualTime : global::Glib.utils.commands.Command
    {
        [Mivotix.Di.Inject] public INetBridge_GameObjectPlant Srv;
        [Mivotix.Di.Inject] public PlantCmds PlantCmds;
        [Mivotix.Di.Inject] public PlantSignals PlantSignals;
        [Mivotix.Di.Inject] public RecipesProxy RecipesProxy;
        [Mivotix.Di.Inject] public RecipesProvider RecipesProvider;
        [Mivotix.Di.Inject] public RecipesCmds RecipesCmds;
        
        PlantObjectModel _plant;
        
        public CmdPlantActualTime()
        {
        }

        public global::Glib.utils.commands.ICommand Init(PlantObjectModel plant)
        {
            _plant = plant;
            
            return this;
        }

        public override void execute()
        {
            base.execute();

            if (!IsValid)
            {
                return;
            }
            
            RecipeModel recipeModel = RecipesProxy.GetRecipeModel(_plant.RecipeUid);
            int timeRemain = RecipesProvider.GetTimeRemain(recipeModel.Uid);
            
            if(timeRemain>0)
            {
                return;
            }
            
            RecipesCmds.RemoveWaiting(_plant);
            _plant.Lock("timeout");
            Srv.ActualTime(_plant.Uid).addOnce(_onActualTime);
        }

        void _onActualTime(int lifetime)
        {
            // Unlocking has to come first, because IsValid rejects a locked plant and checking
            // before Unlock would drop the reply.
            _plant.Unlock("timeout");
            if(!IsValid)
            {
                return;
            }
            
            RecipeModel recipeModel = RecipesProxy.GetRecipeModel(_plant.RecipeUid);
            // A positive lifetime means the server still counts time left, so the recipe is offset
            // by it and the plant goes back to waiting. Zero or less finishes the recipe and
            // dispatches the state change.
            if(lifetime>0)
            {
                RecipesCmds.ActualTimeOffset(recipeModel.Uid, lifetime);
                PlantCmds.AddTimeHandler(_plant);
            }
            else
            {
                RecipesCmds.CompleteRecipe(recipeModel.Uid, true);
                _plant.State = PlantStates.Complete;
                PlantSignals.OnStateChanged.dispatch(_plant);
            }
        }

        bool IsValid
        {
            get
            {
                if (_plant==null || _plant.IsLocked || _plant.IsDestroyed)
                {
                    return false;
                }

                if (_plant.State!= PlantStates.Work)
                {
                    return false;
                }

                RecipeModel recipeModel = RecipesProxy.GetRecipeModel(_plant.RecipeUid);
                if (recipeModel == null || recipeModel.State != 1)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
