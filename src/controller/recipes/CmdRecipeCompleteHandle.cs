/*
 * Ends the waiting phase of a recipe on an object. The object must be alive, hold a waiting entry
 * and be given a recipe. Then its waiting entry is removed, and objects of the plant or animal
 * module get their time refreshed through PlantCmds or AnimalCmds. Objects of any other module
 * only lose the waiting entry.
 */
using Brirerix.controller.farms;
using Brirerix.controller.plants;
using Brirerix.model.proxy;
using Brirerix.model.proxy.farms;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.recipes;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.recipes {

    public class CmdRecipeCompleteHandle : global::Glib.utils.commands.ICommand
    {
        [Inject] public RecipesProxy RecipesProxy;
        [Inject] public RecipesCmds RecipesCmds;
        [Inject] public AnimalCmds AnimalCmds;
        [Inject] public PlantCmds PlantCmds;

        private BrirerixObjectModel _objectModel;
        private RecipeModel _recipe;

        public CmdRecipeCompleteHandle Init(BrirerixObjectModel objectModel, RecipeModel recipe)
        {
            _objectModel = objectModel;
            _recipe = recipe;
            return this;
        }

        public void execute()
        {
            if (_objectModel == null || _objectModel.IsDestroyed) return;

            // Without a waiting entry the call does nothing. A second call for the same object is
            // therefore harmless once the first has removed the entry.
            if (!RecipesProxy.ContainsWaiting(_objectModel)) return;

            if (_recipe == null) return;

            // The waiting entry is removed before the time is refreshed, so the refresh sees the
            // object as no longer waiting.
            RecipesCmds.RemoveWaiting(_objectModel);

            if (_objectModel.Info.ModuleId == Brirerix.confs.ModuleId.PLANT)
            {
                PlantCmds.ActualTime(_objectModel as PlantObjectModel);
            }
            else if (_objectModel.Info.ModuleId == Brirerix.confs.ModuleId.ANIMAL)
            {
                AnimalCmds.ActualTime(_objectModel as AnimalObjectModel);
            }
        }
    }
}
