using Brirerix.model.proxy.plant;
using UnityEngine;

namespace Brirerix.controller.plants
{
    /// <summary>
    /// Entry points that each build a fresh command instance through the injector and run it at
    /// once, so commands keep no state between calls.
    /// </summary>
    public class PlantCmds
    {
        [Mivotix.Di.Inject]
        public Mivotix.Di.IInjector Injector;

        public void FieldClick(FieldObjectModel objectModel)
        {
            Injector.GetInstance<CmdFieldClick>().Init(objectModel).execute();
        }

        public void PlantClick(PlantObjectModel objectModel)
        {
            Injector.GetInstance<CmdPlantClick>().Init(objectModel).execute();
        }

        public void StartPlantMode(FieldObjectModel objectModel, FieldCropModel fieldCropModel, int fingerId, Vector2 uiPosition)
        {
            Injector
                .GetInstance<CmdStartPlantMode>()
                .Init(objectModel, fieldCropModel, fingerId, uiPosition).execute();
        }

        public void StartHarvestMode(Brirerix.objects.BrirerixObjectModel target, Brirerix.gui.utils.AssetLink iconId, int pointerId, RectTransform imageTransform)
        {
            Injector.GetInstance<CmdStartHarvestMode>().Init(target, iconId, pointerId, imageTransform).execute();
        }

        public void SeedPlant(FieldObjectModel objectModel, FieldCropModel fieldCropModel)
        {
            Injector
                .GetInstance<CmdSeedPlant>()
                .Init(objectModel, fieldCropModel)
                .execute();
        }

        public void Skip(PlantObjectModel objectModel)
        {
            Injector
                .GetInstance<CmdPlantSkip>()
                .Init(objectModel)
                .execute();
        }

        public void Harvest(PlantObjectModel objectModel)
        {
            Injector
                .GetInstance<CmdPlantHarvest>()
                .Init(objectModel)
                .execute();
        }

        public void AddTimeHandler(PlantObjectModel objectModel)
        {
            Injector
                .GetInstance<Brirerix.controller.farms.CmdAddPlantTimeHandler>()
                .Init(objectModel)
                .execute();
        }

        public void ActualTime(PlantObjectModel objectModel)
        {
            Injector
                .GetInstance<Brirerix.controller.farms.CmdPlantActualTime>()
                .Init(objectModel)
                .execute();
        }

        public void StartRecipe(PlantObjectModel objectModel)
        {
            Injector
                .GetInstance<Brirerix.controller.farms.CmdPlantStartRecipe>()
                .Init(objectModel)
                .execute();
        }
    }
}
