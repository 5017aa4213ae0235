/*
 * Derives a plant's state from its recipe when the plant is initialized, then acts on it. A plant
 * with no recipe starts one, a working plant gets a time handler, and a complete plant is only
 * marked.
 */
using System;
using Glib.utils.commands;
using Brirerix.controller.plants;
using Brirerix.model.proxy;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.recipes;
using Mivotix.Di;

namespace Brirerix.objects.cmds
{
    public class CmdInitObjectPlant : ICmdInitObjectBase
    {
        [Inject]
        public PlantCmds PlantCmds;
        
        [Inject]
        public RecipesProxy RecipesProxy;
        
        private PlantObjectModel _plant;

        public CmdInitObjectPlant()
        {
        }

        public ICommand Init(BrirerixObjectModel objectModel)
        {
            _plant = objectModel as PlantObjectModel;
            return this;
        }

        public void execute()
        {
            // The computed state is stored on the plant before acting on it.
            _plant.State = getState();

            switch (_plant.State)
            {
                case PlantStates.Undefined:
                    PlantCmds.StartRecipe(_plant);
                    break;

                case PlantStates.Work:
                    PlantCmds.AddTimeHandler(_plant);
                    break;
            }
        }

        /// <summary>
        /// RecipeState 0 returns Undefined without a recipe lookup. Otherwise the recipe must exist
        /// in RecipesProxy, or an exception is thrown.
        /// </summary>
        private PlantStates getState()
        {
            if (_plant.RecipeState == 0)
                return PlantStates.Undefined;

            var model = RecipesProxy.GetRecipeModel(_plant.RecipeUid);

            if (model == null)
                throw new Exception(String.Format("recipe not found. recipeUid:{0}", _plant.RecipeUid));

            // Recipe state 2 counts as Complete. Every other state is treated as still working.
            return model.State == 2
                ? PlantStates.Complete
                : PlantStates.Work;
        }
    }
}
