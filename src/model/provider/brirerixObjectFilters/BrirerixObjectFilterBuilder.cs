/*
 * Builds ordered sets of object filters for finding farms, plants and craft buildings linked to an
 * animal, plant or craft id, in a ready variant and a free variant. Each private factory takes an
 * instance of the matching filter type from a shared TypedPool and sets its target fields and
 * Cost. The public methods append these filters to a list the caller supplies, giving the first
 * filter the highest priority value, so GetCost yields a higher value for a match on an earlier
 * filter.
 */
namespace Brirerix.model.provider.brirerixObjectFilters
{
    using global::Brirerix.model.proxy.farms;
    using global::Brirerix.model.proxy.plant;
    using global::Brirerix.utils;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Mivotix.Di;

    public class BrirerixObjectFilterBuilder
    {
        [Inject]
        public IInjector Injector;

        /// <summary>
        /// These priority values become each filter's Cost and fall by 10 from 100. Within each
        /// public method, earlier filters get higher values.
        /// </summary>
        private const int PriorityA = 100;
        private const int PriorityB = 90;
        private const int PriorityC = 80;
        private const int PriorityD = 70;
        private const int PriorityE = 60;

        private TypedPool<BrirerixObjectFilterAbstract> _pool;

        /// <summary>
        /// The pool is created on first access with the Injector current at that moment, so
        /// injection must happen before the first filter is requested.
        /// </summary>
        public TypedPool<BrirerixObjectFilterAbstract> Pool {
            get { return _pool = _pool ?? new TypedPool<BrirerixObjectFilterAbstract>() { Injector = Injector }; }
        }
        
        /// <summary>
        /// Each factory assigns all its target fields and Cost on the instance it gets from the
        /// pool before returning it.
        /// </summary>
        private BrirerixObjectFilterFarmByState GetFarmByAnimalStateFilter(int animalId, AnimalState state, int cost)
        {
            var result = Pool.Get<BrirerixObjectFilterFarmByState>();
            result.AnimalId = animalId;
            result.TargetState = state;
            result.Cost = cost;
            return result;
        }

        private BrirerixObjectFilterFarmByAnimalId GetFarmByAnimalIdFilter(int animalId, int cost)
        {
            var result = Pool.Get<BrirerixObjectFilterFarmByAnimalId>();
            result.AnimalId = animalId;
            result.Cost = cost;
            return result;
        }

        private BrirerixObjectFilterPlant GetPlantFilter(int plantId, PlantStates state, int cost)
        {
            var result = Pool.Get<BrirerixObjectFilterPlant>();
            result.PlantId = plantId;
            result.TargetState = state;
            result.Cost = cost;
            return result;
        }

        /// <summary>
        /// Shared by the ready and free methods for plants, parallel crafts and serial crafts, each
        /// time at a different priority.
        /// </summary>
        private BrirerixObjectFilterId GetObjectIdFilter(int objectId, int cost)
        {
            var result = Pool.Get<BrirerixObjectFilterId>();
            result.ObjectId = objectId;
            result.Cost = cost;
            return result;
        }

        private BrirerixObjectFilterPlantByReplaceId GetPlantByReplaceIdFilter(int replaceId, int cost)
        {
            var result = Pool.Get<BrirerixObjectFilterPlantByReplaceId>();
            result.ReplaceId = replaceId;
            result.Cost = cost;
            return result;
        }

        /// <summary>
        /// The recipe id list is stored by reference, not copied. The slot state is passed as a
        /// byte, and the ready method uses 2 and then 1.
        /// </summary>
        private BrirerixObjectFilterParalCraftRecipe GetParalCraftRecipeFilter(int paralCraftId, List<int> recipeIds, byte state, int cost)
        {
            var result = Pool.Get<BrirerixObjectFilterParalCraftRecipe>();
            result.CraftId = paralCraftId;
            result.RecipeIds = recipeIds;
            result.SlotState = state;
            result.Cost = cost;
            return result;
        }

        private BrirerixObjectFilterModificator GetModificatorFilter(int targetId, int cost)
        {
            var result = Pool.Get<BrirerixObjectFilterModificator>();
            result.TargetId = targetId;
            result.Cost = cost;
            return result;
        }

        private BrirerixObjectFilterSerialCraftReadyRecipe GetSerialCraftReadyRecipeFilter(int serialCraftId, List<int> recipeIds, int cost)
        {
            var result = Pool.Get<BrirerixObjectFilterSerialCraftReadyRecipe>();
            result.CraftId = serialCraftId;
            result.RecipeIds = recipeIds;
            result.Cost = cost;
            return result;
        }

        private BrirerixObjectFilterSerialCraftWaitingRecipe GetSerialCraftWaitingRecipeFilter(int serialCraftId, List<int> recipeIds, int cost)
        {
            var result = Pool.Get<BrirerixObjectFilterSerialCraftWaitingRecipe>();
            result.CraftId = serialCraftId;
            result.RecipeIds = recipeIds;
            result.Cost = cost;
            return result;
        }

        private BrirerixObjectFilterParalCraftFree GetParalCraftFreeFilter(int paralCraftId, int cost)
        {
            var result = Pool.Get<BrirerixObjectFilterParalCraftFree>();
            result.CraftId = paralCraftId;
            result.Cost = cost;
            return result;
        }

        private BrirerixObjectFilterSerialCraftFree GetSerialCraftFreeFilter(int serialCraftId, int cost)
        {
            var result = Pool.Get<BrirerixObjectFilterSerialCraftFree>();
            result.CraftId = serialCraftId;
            result.Cost = cost;
            return result;
        }

        /// <summary>
        /// Ready animal order is the COMPLETE state filter (100), then PROCESS (90), then the
        /// by-animal-id farm filter (80). The list is appended to, not cleared.
        /// </summary>
        public void GetReadyAnimalFilters(int animalId, List<BrirerixObjectFilterAbstract> filters)
        {
            if (filters == null) {
                throw new ArgumentNullException("filters==null");
            }
            filters.Add(GetFarmByAnimalStateFilter(animalId, AnimalState.COMPLETE, PriorityA));
            filters.Add(GetFarmByAnimalStateFilter(animalId, AnimalState.PROCESS, PriorityB));
            filters.Add(GetFarmByAnimalIdFilter(animalId, PriorityC));
        }

        /// <summary>
        /// The two state filters use plantId, while the object-id filter and the replace-id filter
        /// use replaceId. Priorities run 100, 90, 80, 70.
        /// </summary>
        public void GetReadyPlantFilters(int plantId, int replaceId, List<BrirerixObjectFilterAbstract> filters)
        {
            if (filters == null) {
                throw new ArgumentNullException("filters==null");
            }
            filters.Add(GetPlantFilter(plantId, PlantStates.Complete, PriorityA));
            filters.Add(GetPlantFilter(plantId, PlantStates.Work, PriorityB));
            filters.Add(GetObjectIdFilter(replaceId, PriorityC));
            filters.Add(GetPlantByReplaceIdFilter(replaceId, PriorityD));
        }

        /// <summary>
        /// Recipe slot state 2 comes first (100), then state 1 (90), then the craft's own object id
        /// (80) and the modificator filter targeting it (70). Both recipe filters share the same
        /// recipeIds list.
        /// </summary>
        public void GetReadyParalCraftFilters(int paralCraftId, List<int> recipeIds, List<BrirerixObjectFilterAbstract> filters)
        {
            if (filters == null) {
                throw new ArgumentNullException("filters==null");
            }
            filters.Add(GetParalCraftRecipeFilter(paralCraftId, recipeIds, 2, PriorityA));
            filters.Add(GetParalCraftRecipeFilter(paralCraftId, recipeIds, 1, PriorityB));
            filters.Add(GetObjectIdFilter(paralCraftId, PriorityC));
            filters.Add(GetModificatorFilter(paralCraftId, PriorityD));
        }

        /// <summary>
        /// Follows the same priority ladder as the parallel craft, with the ready-recipe and
        /// waiting-recipe filters in place of the two slot states.
        /// </summary>
        public void GetReadySerialCraftFilters(int serialCraftId, List<int> recipeIds, List<BrirerixObjectFilterAbstract> filters)
        {
            if (filters == null) {
                throw new ArgumentNullException("filters==null");
            }
            filters.Add(GetSerialCraftReadyRecipeFilter(serialCraftId, recipeIds, PriorityA));
            filters.Add(GetSerialCraftWaitingRecipeFilter(serialCraftId, recipeIds, PriorityB));
            filters.Add(GetObjectIdFilter(serialCraftId, PriorityC));
            filters.Add(GetModificatorFilter(serialCraftId, PriorityD));
        }

        /// <summary>
        /// Free animal order is HUNGRY (100), then COMPLETE (90), then the by-animal-id farm filter
        /// (80); no PROCESS state filter is added.
        /// </summary>
        public void GetFreeAnimalFilters(int animalId, List<BrirerixObjectFilterAbstract> filters) {
            if (filters == null) {
                throw new ArgumentNullException("filters==null");
            }
            filters.Add(GetFarmByAnimalStateFilter(animalId, AnimalState.HUNGRY, PriorityA));
            filters.Add(GetFarmByAnimalStateFilter(animalId, AnimalState.COMPLETE, PriorityB));
            filters.Add(GetFarmByAnimalIdFilter(animalId, PriorityC));
        }

        /// <summary>
        /// Free plant search uses only replaceId: the object-id filter at 100, then the replace-id
        /// plant filter at 90, with no state filters.
        /// </summary>
        public void GetFreePlantFilters(int replaceId, List<BrirerixObjectFilterAbstract> filters) {
            if (filters == null) {
                throw new ArgumentNullException("filters==null");
            }
            filters.Add(GetObjectIdFilter(replaceId, PriorityA));
            filters.Add(GetPlantByReplaceIdFilter(replaceId, PriorityB));
        }

        /// <summary>
        /// The free-slot filter comes first (100), then the craft's object id (90), then its
        /// modificator filter (80).
        /// </summary>
        public void GetFreeParalCraftFilters(int paralCraftId, List<BrirerixObjectFilterAbstract> filters)
        {
            if (filters == null) {
                throw new ArgumentNullException("filters==null");
            }
            filters.Add(GetParalCraftFreeFilter(paralCraftId, PriorityA));
            filters.Add(GetObjectIdFilter(paralCraftId, PriorityB));
            filters.Add(GetModificatorFilter(paralCraftId, PriorityC));
        }

        /// <summary>
        /// Follows the same ladder as GetFreeParalCraftFilters, using the serial free-slot filter.
        /// </summary>
        public void GetFreeSerialCraftFilters(int serialCraftId, List<BrirerixObjectFilterAbstract> filters)
        {
            if (filters == null) {
                throw new ArgumentNullException("filters==null");
            }
            filters.Add(GetSerialCraftFreeFilter(serialCraftId, PriorityA));
            filters.Add(GetObjectIdFilter(serialCraftId, PriorityB));
            filters.Add(GetModificatorFilter(serialCraftId, PriorityC));
        }
    }
}
