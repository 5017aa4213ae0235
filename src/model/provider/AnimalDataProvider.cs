/*
 * Derives animal and farm facts from object, recipe and shop data. An animal's state comes from
 * its recipe state. The farm queries walk the farm's animal uids through GetAnimalState. The
 * purchase cost of the next animal comes from the farm's shop price tiers, and GetAnimalRecipe
 * reads the recipe id from the animal object's main module.
 */
namespace Brirerix.model.provider
{
    using global::Brirerix.confs;
    using global::Brirerix.model.proxy;
    using global::Brirerix.model.proxy.farms;
    using global::Brirerix.model.proxy.recipes;
    using global::Brirerix.model.proxy.shop;
    using global::Brirerix.objects;
    using System;
    using System.Collections.Generic;
    using Mivotix.Di;

    public class AnimalDataProvider
    {
        [Inject]
        public RecipesProxy RecipesProxy;
        [Inject]
        public BrirerixObjectProxy BrirerixObjectProxy;
        [Inject]
        public BrirerixObjectProvider BrirerixObjectProvider;
        [Inject]
        public ShopProxy ShopProxy;
        [Inject]
        public AnimalProxy AnimalProxy;

        /// <summary>
        /// RecipeState 0 means hungry without any recipe lookup. Otherwise the recipe with
        /// RecipeUid must exist, or an ArgumentException is thrown. Recipe state 2 maps to
        /// COMPLETE, 1 maps to PROCESS, and anything else maps to HUNGRY.
        /// </summary>
        public AnimalState GetAnimalState(AnimalObjectModel objectModel)
        {
            if (objectModel == null) {
                throw new ArgumentNullException("objectModel==null");
            }

            if (objectModel.RecipeState == 0) {
                return AnimalState.HUNGRY;
            } else {
                var recipe = RecipesProxy.GetRecipeModel(objectModel.RecipeUid);
                if (recipe == null) {
                    throw new ArgumentException("recipe==null! recipeUid=" + objectModel.RecipeUid + " object.id=" + objectModel.Info.Id + " object.uid=" + objectModel.Uid);
                }
                switch(recipe.State) {
                    case 2:
                        return AnimalState.COMPLETE;
                    case 1:
                        return AnimalState.PROCESS;
                    default:
                        return AnimalState.HUNGRY;
                }
            }
        }

        /// <summary>
        /// A null farm or a null uid list gives false. Uids that do not resolve to an
        /// AnimalObjectModel are skipped, and an exception from GetAnimalState propagates.
        /// </summary>
        public Boolean HasAnimalInState(FarmObjectModel objectModel, AnimalState animalState) {
            if (objectModel?.AnimalUids == null) {
                return false;
            }
            foreach (var animalUid in objectModel.AnimalUids) {
                var animalModel = BrirerixObjectProvider.GetObjectByUid(animalUid) as AnimalObjectModel;
                if (animalModel != null && GetAnimalState(animalModel) == animalState) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Does the same walk as HasAnimalInState but counts every match instead of stopping at the
        /// first.
        /// </summary>
        public Int32 GetAnimalCount(FarmObjectModel objectModel, AnimalState animalState) {
            var result = 0;
            if (objectModel?.AnimalUids == null) {
                return result;
            }
            foreach (var animalUid in objectModel.AnimalUids) {
                var animalModel = BrirerixObjectProvider.GetObjectByUid(animalUid) as AnimalObjectModel;
                if (animalModel != null && GetAnimalState(animalModel) == animalState) {
                    result++;
                }
            }
            return result;
        }

        // "external" cost: purchase of the animal
        public List<Brirerix.items.ItemPoint> GetAnimalCost(FarmObjectModel objectModel)
        {
            if (objectModel == null) {
                throw new ArgumentNullException("objectModel==null");
            }
            // The farm's index picks its price id, and the number of animals already on the farm
            // picks the cost tier. With 3 tiers, 1 animal selects costs[1], while 5 animals clamp
            // to the last tier, costs[2].
            var index = AnimalProxy.GetFarmIndex(objectModel.Info.Id, objectModel.Uid);
            var animalCostId = objectModel.FarmInfo.GetPriceId(index);
            var animalPrice = ShopProxy.GetPrice(animalCostId, true);
            var animalCount = objectModel.AnimalUids.Count;
            var animalCostInfo = animalPrice.costs.Count > animalCount ? animalPrice.costs[animalCount] : animalPrice.costs[animalPrice.costs.Count - 1];
            return Brirerix.items.ItemUtils.concatItems(animalCostInfo.cost);
        }

        // "inner" cost: recipe
        public RecipeInfo GetAnimalRecipe(int animalId)
        {
            // Returns null when the object info is missing or when its main module is not an
            // AnimalInfo.
            var animalInfo = BrirerixObjectProxy.GetObjectInfo(animalId);
            var animalMainModuleInfo = animalInfo?.MainModuleInfo as Brirerix.model.proxy.farms.AnimalInfo;
            if (animalMainModuleInfo == null) {
                return null;
            }

            var animalRecipeId = animalMainModuleInfo.RecipeId;
            var animalRecipeInfo = RecipesProxy.GetRecipeInfo(animalRecipeId);
            return animalRecipeInfo;
        }
    }
}
