/*
 * Adds a working plant's recipe to the recipes waiting list so its timer is tracked. Init stores
 * the plant, then execute looks up the recipe by the plant's RecipeUid. A null plant, or one not
 * in the Work state, is ignored. A missing recipe throws, and a recipe whose State is 2 is not
 * added.
 */
using System;
using Brirerix.model.proxy;
using Brirerix.controller.plants;
using Brirerix.controller.recipes;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.recipes;

namespace Brirerix.controller.farms
{
    public class CmdAddPlantTimeHandler : global::Glib.utils.commands.Command
    {
        
        [Mivotix.Di.Inject] public PlantCmds PlantCmds;
        [Mivotix.Di.Inject] public RecipesProxy RecipesProxy;
        [Mivotix.Di.Inject] public RecipesCmds RecipesCmds;

        private PlantObjectModel _objectModel;

        public CmdAddPlantTimeHandler()
        {
            
        }

        /// <summary>
        /// Stores the plant and returns this so the caller can chain Init(...).execute().
        /// </summary>
        public global::Glib.utils.commands.ICommand Init(PlantObjectModel objectModel)
        {
            _objectModel = objectModel;
            return this;
        }

        public override void execute()
        {
            base.execute();

            if (_objectModel!=null && _objectModel.State == PlantStates.Work)
            {
                RecipeModel recipeModel = RecipesProxy.GetRecipeModel(_objectModel.RecipeUid);

                if (recipeModel==null)
                {
                    throw new Exception("recipeModel == null! animalObjectModel.RecipeUid=" + _objectModel.RecipeUid);
                }

                if (recipeModel.State != 2)
                {
                    RecipesCmds.AddWaiting(_objectModel, recipeModel);
                }
            }
        }
    }
}
