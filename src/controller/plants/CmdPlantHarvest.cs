using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.items;
using Brirerix.locations.cmds;
using Brirerix.model.proxy;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.recipes;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.plants
{
    /// <summary>
    /// Harvests a ripe plant: checks storage room for the recipe output, then credits rewards and
    /// replaces the plant with its next object.
    /// </summary>
    public class CmdPlantHarvest : ICommand
    {
        [Mivotix.Di.Inject]
        public RecipesProxy RecipesProxy;

        [Mivotix.Di.Inject]
        public BrirerixObjectSignals BrirerixObjectSignals;

        [Mivotix.Di.Inject]
        public INetBridge_GameObjectPlant NetBridgePlant;

        [Mivotix.Di.Inject]
        public ILocationCmds LocationCmds;

        [Mivotix.Di.Inject]
        public PlantSignals PlantSignals;

        [Mivotix.Di.Inject]
        public Brirerix.controller.storage.StorageCmds StorageCmds;

        [Mivotix.Di.Inject]
        public IResourceCmds ResourceCmds;

        [Mivotix.Di.Inject]
        public Brirerix.controller.drop.IDropCmds DropCmds;

        [Mivotix.Di.Inject]
        public Brirerix.controller.recipes.RecipesCmds RecipesCmds;

        [Mivotix.Di.Inject]
        public Brirerix.controller.sound.ISoundCmds SoundCmds;

        [Mivotix.Di.Inject]
        public Brirerix.model.provider.SoundProvider SoundProvider;

        [Mivotix.Di.Inject]
        public Brirerix.controller.drop.DropCallDataFactory dropCallDataFactory;

        [Mivotix.Di.Inject]
        public Brirerix.controller.serverSynchronizer.ServerSynchronizer ServerSynchronizer;

        private PlantObjectModel _plant;

        private List<ItemPoint> _awards;

        public ICommand Init(PlantObjectModel target)
        {
            _plant = target;
            return this;
        }

        public void execute()
        {
            // Checked here and again after the storage callback, since the plant may change while
            // storage is being checked.
            if (!IsValid) return;

            var recipeModel = RecipesProxy.GetRecipeModel(_plant.RecipeUid);
            var recipeInfo = RecipesProxy.GetRecipeInfo(recipeModel.RecipeId);

            _awards = recipeInfo.Output;
            // OnStorageReady runs only through this callback, so a failed storage check grants
            // nothing.
            StorageCmds.CheckFullStorage(_awards, OnStorageReady);
        }

        private void OnStorageReady()
        {
            if (!IsValid)
            {
                return;
            }

            // Locking makes IsValid false, so a second harvest on the same plant is rejected until
            // the replacement happens.
            _plant.Lock("Harvest");

            // The server reply is only used for sync; rewards are applied locally right away
            // without waiting for it.
            NetBridgePlant.GetDrop(_plant.Uid)
                .addOnce(ServerSynchronizer.PlantHarvest(_plant.Info.Id, _awards));

            RecipesCmds.CollectRecipe(_plant.RecipeUid);
            OnProfitReceived(_awards);
        }

        private void OnProfitReceived(List<ItemPoint> items)
        {
            // The formatted list is what gets credited and shown, while the server sync gets the
            // unformatted _awards.
            items = ItemUtils.formatItems(items);
            ResourceCmds.Process(items);
            SoundCmds.Play(SoundProvider.GetPlantHarvest(_plant.Info.Id));
            DropCmds.Plus(dropCallDataFactory.PlantPlus(items, _plant.X, _plant.Y));
            PlantSignals.OnHarvest.dispatch(_plant);
            BrirerixObjectSignals.OnGetProfit.dispatch(_plant);
            OnHarvestComplete();
        }

        private void OnHarvestComplete()
        {
            // A plant destroyed while rewards were processed is not replaced.
            if (_plant.IsDestroyed)
            {
                return;
            }

            var objectId = _plant.PlantInfo.ReplaceObjectId;
            // Counts this harvest before comparing, so a limit of 3 switches to FinalObjectId on
            // the third harvest.
            _plant.ReplaceCount++;
            // A PlantInfo.ReplaceCount of zero means no limit: the plant always becomes
            // ReplaceObjectId.
            if (_plant.PlantInfo.ReplaceCount != 0 && _plant.ReplaceCount >= _plant.PlantInfo.ReplaceCount)
            {
                objectId = _plant.PlantInfo.FinalObjectId;
            }
            LocationCmds.ReplaceObject(_plant, objectId);
        }

        /// <summary>
        /// Harvestable only when unlocked, alive, in the Complete state and backed by a completed
        /// recipe.
        /// </summary>
        private bool IsValid
        {
            get
            {
                if (_plant == null || _plant.IsLocked || _plant.IsDestroyed)
                {
                    return false;
                }

                if (_plant.State != PlantStates.Complete)
                {
                    return false;
                }

                var recipeModel = RecipesProxy.GetRecipeModel(_plant.RecipeUid);

                return recipeModel != null && recipeModel.State == RecipeStates.Complete;
            }
        }
    }
}
