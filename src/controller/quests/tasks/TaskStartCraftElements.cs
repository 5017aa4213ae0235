/*
 * Credits tasks when production of an item starts. There are four start events: a plant starting,
 * an animal being fed, a parallel craft slot starting, and a task queued in serial crafting. Each
 * handler resolves the output item of the recipe involved and passes it to checkTargets.
 * checkTargets credits tasks whose Targets contain that item's id, with the default delta of 1.
 * One start therefore counts once, whatever amount the recipe yields. All four subscriptions are
 * added and removed together as the base class starts and stops listening.
 */
using Brirerix.model.proxy.quests;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Mivotix.Di;
using Brirerix.model.proxy;
using Brirerix.objects;
using Brirerix.controller.serialCrafting;
using Brirerix.model.items;
using Brirerix.model.proxy.farms;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.recipes;

namespace Brirerix.controller.quests.tasks
{
    internal class TaskStartCraftElements : TaskServiceAbstract
    {
        [Inject] public PlantSignals PlantSignals;
        [Inject] public AnimalSignals AnimalSignals;
        [Inject] public ParalCraftSignals ParalCraftSignals;
        [Inject] public SerialCraftSignals SerialCraftSignals;
        [Inject] public RecipesProvider RecipesProvider;
        [Inject] public RecipesProxy RecipesProxy;

        protected override void StartListen()
        {
            PlantSignals.OnStarted.add(onPlantStateChanged);
            AnimalSignals.OnAnimalFeed.add(onAnimalFeed);
            ParalCraftSignals.CraftStarted.add(onParalCraftStarted);
            SerialCraftSignals.AddTask.add(onSerialCraftTaskAdded);
        }

        protected override void StopListen()
        {
            PlantSignals.OnStarted.remove(onPlantStateChanged);
            AnimalSignals.OnAnimalFeed.remove(onAnimalFeed);
            ParalCraftSignals.CraftStarted.remove(onParalCraftStarted);
            SerialCraftSignals.AddTask.remove(onSerialCraftTaskAdded);
        }
        
        private void onPlantStateChanged(PlantObjectModel obj)
        {
            // The null-conditionals turn a plant without info or recipe into a null item, which
            // checkTargets ignores.
            checkTargets(obj.PlantInfo?.Recipe?.OutputItem);
        }

        private void onAnimalFeed(AnimalObjectModel obj)
        {
            // Animals resolve their output from the recipe instance uid, not from a recipe id.
            checkTargets(RecipesProvider.GetOutputItemByUid(obj.RecipeUid));
        }

        private void onParalCraftStarted(ParalCraftObjectModel objectModel, ParalCraftSlotModel slotModel)
        {
            RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(slotModel.RecipeId);
            // An unknown recipe id gives a null recipeInfo, so no task is credited.
            checkTargets(recipeInfo?.OutputItem);
        }

        private void onSerialCraftTaskAdded(int uid, int recipeId)
        {
            RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(recipeId);
            // Here uid is not used; only the recipe id decides the output item.
            checkTargets(recipeInfo?.OutputItem);
        }
        
        private void checkTargets(items.ItemPoint item)
        {
            if(item == null) return;
            // Only items of type 0 can match a task target.
            if(item.type != 0) return;
            updateFilterByTarget(item.id);
        }
    }
}
