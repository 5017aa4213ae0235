/*
 * Handles a click on a plant. A locked plant, or one with a negative RecipeUid, opens nothing.
 * While the recipe still has time left, a skip popup opens for the plant with its name as header
 * and the recipe's SkipId. Once the time is up, the harvest popup opens with the plant as data.
 */
using Brirerix.model.proxy;
using Brirerix.model.proxy.plant;
using Brirerix.gui.controls.skip;
using Brirerix.gui.core;
using Brirerix.gui.utils;

namespace Brirerix.controller.plants
{
    public class CmdPlantClick : global::Glib.utils.commands.Command
    {
        [Mivotix.Di.Inject] public IUIRootManager ui;
        [Mivotix.Di.Inject] public RecipesProxy RecipesProxy;
        [Mivotix.Di.Inject] public PlantCmds PlantCmds;
        [Mivotix.Di.Inject] public UIDataUtils UIDataUtils;
        [Mivotix.Di.Inject] public model.provider.RecipesProvider RecipesProvider;

        PlantObjectModel _plant;

        public CmdPlantClick()
        {

        }

        public CmdPlantClick Init(PlantObjectModel plant)
        {
            _plant = plant;
            return this;
        }

        
        /// <summary>
        /// Runs when the popup fires its skip callback and asks PlantCmds to skip this plant.
        /// </summary>
        void onSkip()
        {
            PlantCmds.Skip(_plant);
        }

        public override void execute()
        {
            base.execute();
            if (_plant.IsLocked)
            {
                return;
            }
            if (_plant.RecipeUid >= 0)
            {
                int remain = RecipesProvider.GetTimeRemain(_plant.RecipeUid);
                // Example: 30 remaining shows the skip popup, while 0 or less shows the harvest
                // popup.
                if (remain > 0)
                {
                    var recipeModel = RecipesProxy.GetRecipeModel(_plant.RecipeUid);
                    var recipeInfo = RecipesProxy.GetRecipeInfo(recipeModel.RecipeId);

                    var data = UIDataUtils.SkipPlantPopupData();
                    var skipPopupObserver=new SkipPopupObserver()
                    {
                        Header = _plant.Info.NameLink,
                        Model = _plant,
                        SkipId = recipeInfo.SkipId,
                        ShowObjectOutline = true
                    };
                    // The skip is left to the popup, so onSkip runs only if the popup fires
                    // SkipCallback.
                    skipPopupObserver.SkipCallback.add(onSkip);
                    data.Data=skipPopupObserver;
                    ui.Open(data);
                }
                else
                {
                    var data = UIDataUtils.HarvestPopupData();
                    data.Data = _plant;
                    ui.Open(data);
                }
            }
        }
    }
}
