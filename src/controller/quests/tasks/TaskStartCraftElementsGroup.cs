/*
 * Credits tasks when production starts, from the same four events as TaskStartCraftElements. The
 * difference is that tasks are matched by item group instead of by item id. Each handler resolves
 * the recipe's output item. checkGroups looks up that item's ItemInfo and credits, by 1, every
 * task whose Groups overlap the item's groups. Subscriptions start and stop together with the base
 * class's listening.
 */
using Brirerix.model.items;
using Brirerix.model.proxy.farms;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.quests;
using Brirerix.model.proxy.recipes;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Mivotix.Di;
using Brirerix.model.proxy;
using Brirerix.objects;
using Brirerix.controller.serialCrafting;

namespace Brirerix.controller.quests.tasks
{
    internal class TaskStartCraftElementsGroup : TaskServiceAbstract
    {
        [Inject] public PlantSignals PlantSignals;
        [Inject] public AnimalSignals AnimalSignals;
        [Inject] public ParalCraftSignals ParalCraftSignals;
        [Inject] public SerialCraftSignals SerialCraftSignals;
        [Inject] public RecipesProvider RecipesProvider;
        [Inject] public RecipesProxy RecipesProxy;
        
        [Inject] public IItemInfoProvider ItemInfoProvider;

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
            // A plant without info or recipe yields a null item and no update.
            checkGroups(obj.PlantInfo?.Recipe?.OutputItem);
        }

        private void onAnimalFeed(AnimalObjectModel obj)
        {
            // The output is found from the animal's recipe instance uid.
            checkGroups(RecipesProvider.GetOutputItemByUid(obj.RecipeUid));
        }

        private void onParalCraftStarted(ParalCraftObjectModel objectModel, ParalCraftSlotModel slotModel)
        {
            RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(slotModel.RecipeId);
            // An unknown recipe id gives a null recipeInfo, so nothing is credited.
            checkGroups(recipeInfo?.OutputItem);
        }

        private void onSerialCraftTaskAdded(int uid, int recipeId)
        {
            RecipeInfo recipeInfo = RecipesProxy.GetRecipeInfo(recipeId);
            // Only the recipe id is used to find the output item.
            checkGroups(recipeInfo?.OutputItem);
        }
        
        private void checkGroups(items.ItemPoint item)
        {
            if(item == null) return;
            if(item.type != 0) return;
            // Groups live on ItemInfo, not on the ItemPoint, so the info must be looked up first.
            ItemInfo itemInfo = ItemInfoProvider.getInfo(item, true);
            // When no info is found for the item, no group comparison is possible and the event is
            // dropped.
            if(itemInfo == null) return;
            updateFilterByGroup(itemInfo);
        }
    }
 }
