/*
 * Finds game objects and counts for the current location by combining injected proxies, the
 * location module and item info. Lookups that read from `LocationModule.Current` return null, or
 * count zero, when there is no current location. Config lookups, such as the special-object infos
 * and the recipe-to-object map, are cached in fields on first success and reused.
 * `GetObjectByFilters` picks one placed object by scoring it against a list of filter objects,
 * each of which supplies its own match test.
 */
using System.Collections.Generic;
using System.Linq;
using Brirerix.confs;
using Glib.utils;
using Brirerix.confs.craft;
using Brirerix.gui.utils;
using Brirerix.locations;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.craft;
using Brirerix.model.proxy.farms;
using Brirerix.model.proxy.brirerixObject;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.plant;
using Brirerix.model.provider.brirerixObjectFilters;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Brirerix.ov.info;
using Mivotix.Di;

namespace Brirerix.model.provider
{
    public class BrirerixObjectProvider
    {
        [Inject]
        public ResourceProxy                    ResourceProxy;
        [Inject]
        public BrirerixObjectProxy                 BrirerixObjectProxy;
        [Inject]
        public IItemInfoProvider                ItemInfoProvider;
        [Inject]
        public ILocationModule                  LocationModule;
        [Inject]
        public ObjectViewInfoManager            ObjectViewInfoManager;
        [Inject]
        public ModTargetsInfoProxy              ModTargetsInfoProxy;
        [Inject]
        public AnimalProxy                      AnimalProxy;
        
        /// <summary>
        /// Cached `ObjectInfo`s for the four special objects; each stays null, and is looked up
        /// again on the next call, until `GetObjectInfo` returns a non-null value.
        /// </summary>
        private ObjectInfo                      _esmeralda;
        private ObjectInfo                      _deskOrder;
        private ObjectInfo                      _academyChest;
        private ObjectInfo                      _academy;
        private FilterSorter                    _filterSorter;
        private BrirerixObjectLinkSorter           _brirerixObjectLinkSorter;

        /// <summary>
        /// Holds only recipes whose source object has been found; recipes with no source are never
        /// added.
        /// </summary>
        private readonly Dictionary<int, ObjectInfo> _recipeToObjectInfoMap = new Dictionary<int, ObjectInfo>();

        /// <summary>
        /// Returns null when there is no current location; `GetMediator` and `Currents` below
        /// follow the same rule.
        /// </summary>
        public BrirerixObjectModel GetObjectByUid(int uid)
        {
            return LocationModule.Current?.GetObjectByUid(uid);
        }

        public BrirerixObjectMediator GetMediator(int uid)
        {
            return LocationModule.Current?.GetMediator(uid);
        }

        public List<BrirerixObjectModel> Currents => LocationModule.Current?.Objects;

        /// <summary>
        /// Resolves the info by module id once, then looks up the placed object by that info's `Id`
        /// in the current location on every call. The result is null if either lookup fails.
        /// </summary>
        public BrirerixObjectModel GetEsmeralda()
        {
            if (_esmeralda == null)
                _esmeralda = BrirerixObjectProxy.GetObjectInfo(ModuleId.BALANCER);
            return _esmeralda == null ? null : LocationModule.Current?.GetObjectById(_esmeralda.Id);
        }

        public BrirerixObjectModel GetDeskOrder()
        {
            if (_deskOrder == null)
                _deskOrder = BrirerixObjectProxy.GetObjectInfo(ModuleId.DESK_ORDER);
            return _deskOrder == null ? null : LocationModule.Current?.GetObjectById(_deskOrder.Id);
        }

        /// <summary>
        /// Uses `ModuleId.ACADEMY`, while `GetAcademy` uses `ModuleId.ACADEMY_MAIN`.
        /// </summary>
        public BrirerixObjectModel GetAcademyChest()
        {
            if (_academyChest == null)
                _academyChest = BrirerixObjectProxy.GetObjectInfo(ModuleId.ACADEMY);
            return _academyChest == null ? null : LocationModule.Current?.GetObjectById(_academyChest.Id);
        }

        public BrirerixObjectModel GetAcademy()
        {
            if (_academy == null)
                _academy = BrirerixObjectProxy.GetObjectInfo(ModuleId.ACADEMY_MAIN);
            return _academy == null ? null : LocationModule.Current?.GetObjectById(_academy.Id);
        }

        /// <summary>
        /// Adds the amount held in the real store to the number of objects with this id placed in
        /// the current location. Example: 2 in store and 3 placed give 5; with no location, only
        /// the store count is returned.
        /// </summary>
        public int GetCount(int brirerixObjectId)
        {
            int count = ResourceProxy.RealStore.GetCount(brirerixObjectId);
            count    += LocationModule.Current?.GetObjectCountById(brirerixObjectId) ?? 0;
            return count;
        }

        public int GetCountByGroup(int groupId)
        {
            return GetCountByGroups(new List<int> {groupId});
        }

        /// <summary>
        /// Merges the items of all groups into one dictionary keyed by item `Id`, so an item that
        /// sits in several groups is counted only once. Groups that are not found are skipped.
        /// Example: groups {1,2} and {2,3} sum the counts of items 1, 2 and 3.
        /// </summary>
        public int GetCountByGroups(IEnumerable<int> groups)
        {
            Dictionary<int, ItemInfo> items = new Dictionary<int, ItemInfo>();
            foreach (int groupId in groups)
            {
                Dictionary<string, ItemInfo> g = ItemInfoProvider.getGroup(groupId)?.items;
                if (g == null)
                    continue;
                foreach (ItemInfo i in g.Values)
                    items[i.Id] = i;
            }
            int counter = 0;
            foreach (ItemInfo itemInfo in items.Values)
                counter += GetCount(itemInfo.Id);
            return counter;
        }

        /// <summary>
        /// Unlike `GetCountByGroups`, this does not remove duplicates: an item that sits in two
        /// groups appears twice in the list.
        /// </summary>
        public List<int> GetObjectIdsByGroups(IEnumerable<int> groups)
        {
            List<int> result = new List<int>();
            foreach (int groupId in groups)
            {
                Dictionary<string, ItemInfo> g = ItemInfoProvider.getGroup(groupId)?.items;
                if (g == null)
                    continue;
                foreach (ItemInfo i in g.Values)
                    result.Add(i.Id);
            }
            return result;
        }

        /// <summary>
        /// Returns null when the object info or its view info is missing; otherwise returns the
        /// list filled by `AddAssetLink`.
        /// </summary>
        public List<AssetLink> GetObjectAssets(int objectId)
        {
            ObjectInfo info = BrirerixObjectProxy.GetObjectInfo(objectId);
            if (info == null)
                return null;
            IObjectViewInfo viewInfo = ObjectViewInfoManager.get(info.ViewId);
            if (viewInfo == null)
                return null;
            List<AssetLink> result = new List<AssetLink>();
            AddAssetLink(result, viewInfo);
            return result;
        }

        /// <summary>
        /// Walks the view tree recursively. A complex view adds nothing itself and only recurses
        /// into its elements. A multi-prefab view adds consecutive prefab ids, so id 40 with count
        /// 3 gives 40, 41 and 42. Any other view adds its single prefab.
        /// </summary>
        private void AddAssetLink(List<AssetLink> assets, IObjectViewInfo viewInfo)
        {
            if (assets == null)
                return;
            if (viewInfo == null)
                return;
            if (viewInfo.IsComplex)
            {
                foreach (IObjectViewInfo element in viewInfo.Elements)
                {
                    AddAssetLink(assets, element);
                }
            }               
            else if (viewInfo.UnityMultiPrefabCount > 0)
            {
                for (int i = 0; i < viewInfo.UnityMultiPrefabCount; i++)
                    assets.Add(AssetLink.GameObjectFactoryMethod(viewInfo.AssetBundleName, viewInfo.UnityPrefabId + i));
            }
            else
            {
                assets.Add(AssetLink.GameObjectFactoryMethod(viewInfo.AssetBundleName, viewInfo.UnityPrefabId));
            }
        }

        /// <summary>
        /// `info` must not be null. Returns -1 when there is no main module info. Animals map to
        /// their farm through `AnimalToFarmMap`. Plants return their `ReplaceObjectId`, or -1 if
        /// the module info is not a `PlantInfo`. Any other object returns its positive mod target
        /// if it has one, otherwise its own `Id`.
        /// </summary>
        public int GetObjectParentId(ObjectInfo info)
        {
            ObjectModuleInfo mainInfo = info.MainModuleInfo;
            if (mainInfo == null)
                return -1;
            if (mainInfo.ModuleId.id == ModuleId.ANIMAL.id)
                return AnimalProxy.AnimalToFarmMap.Get(info.Id);
            if (mainInfo.ModuleId.id == ModuleId.PLANT.id)
            {
                PlantInfo plantInfo = mainInfo as PlantInfo;
                if (plantInfo == null)
                    return -1;
                return plantInfo.ReplaceObjectId;
            }
            int modTarget = ModTargetsInfoProxy.getModTarget(info.Id);
            if (modTarget > 0)
                return modTarget;
            return info.Id;
        }
        
        /// <summary>
        /// Returns null for null input; otherwise returns one entry per recipe id, in the same
        /// order.
        /// </summary>
        public List<ObjectInfo> RecipesToObjects(IEnumerable<int> recipeIds)
        {
            return recipeIds?.Select(GetObjectInfoByRecipeId).ToList();
        }

        /// <summary>
        /// On a cache miss, scans `BrirerixObjectProxy.Objects` in order and caches the first
        /// object that is a source of the recipe. A recipe with no source is rescanned on every
        /// call.
        /// </summary>
        public ObjectInfo GetObjectInfoByRecipeId(int recipeId)
        {
            if (!_recipeToObjectInfoMap.ContainsKey(recipeId))
            {
                foreach (ObjectInfo info in BrirerixObjectProxy.Objects)
                {
                    if (!ObjectIsRecipeSource(info, recipeId))
                        continue;
                    _recipeToObjectInfoMap.Add(recipeId, info);
                    return info;
                }
            }
            return _recipeToObjectInfoMap.Get(recipeId);
        }

        /// <summary>
        /// Dispatches on the runtime type of the main module info. Animals and plants compare their
        /// single `RecipeId`. The three craft kinds check their craft group. The first type test
        /// that matches decides the result.
        /// </summary>
        public bool ObjectIsRecipeSource(ObjectInfo info, int recipeId)
        {
            ObjectModuleInfo round = info?.MainModuleInfo;
            if (round == null)
                return false;
            AnimalInfo animalInfo = round as AnimalInfo;
            if (animalInfo != null)
                return animalInfo.RecipeId == recipeId;
            PlantInfo plantInfo = round as PlantInfo;
            if (plantInfo != null)
                return plantInfo.RecipeId == recipeId;
            CraftInfo craftInfo = round as CraftInfo;
            if (craftInfo != null)
                return CraftHasRecipe(craftInfo, recipeId);
            ParalCraftObjectInfo paralCraftInfo = round as ParalCraftObjectInfo;
            if (paralCraftInfo != null)
                return CraftHasRecipe(paralCraftInfo, recipeId);
            SerialCraftInfo serialCraftInfo = round as SerialCraftInfo;
            if (serialCraftInfo != null)
                return CraftHasRecipe(serialCraftInfo, recipeId);
            return false;
        }

        public bool CraftHasRecipe(ParalCraftObjectInfo c, int recipeId)
        {
            return c?.CraftGroup != null && CraftGroupHasRecipe(c.CraftGroup, recipeId);
        }

        public bool CraftHasRecipe(CraftInfo c, int recipeId)
        {
            return c?.CraftGroup != null && CraftGroupHasRecipe(c.CraftGroup, recipeId);
        }

        /// <summary>
        /// The serial craft info holds only a group id, so the group is resolved through
        /// `ItemInfoProvider`; a group that is not found means false.
        /// </summary>
        public bool CraftHasRecipe(SerialCraftInfo c, int recipeId)
        {
            int? x = c?.CraftGroupId;
            if (x == null)
                return false;
            CraftGroupInfo g = ItemInfoProvider.getCraftInfo(c.CraftGroupId);
            return g != null && CraftGroupHasRecipe(g, recipeId);
        }

        /// <summary>
        /// False when the group or its `Items` is null.
        /// </summary>
        public bool CraftGroupHasRecipe(CraftGroupInfo c, int recipeId)
        {
            return c?.Items != null && c.Contains(recipeId);
        }

        /// <summary>
        /// Throws on null or empty filters. Note that this sorts the caller's list in place.
        /// Example: filters with Cost 10 and 5 give `costPerfect` 10. The first object for which
        /// any filter returns 10 is returned at once. Otherwise the highest recorded cost wins. An
        /// object may be recorded once per filter it passes.
        /// </summary>
        public BrirerixObjectModel GetObjectByFilters(List<BrirerixObjectFilterAbstract> filters)
        {
            if (filters == null || filters.Count == 0)
                throw new System.ArgumentException("filters==null || filters.Count==0");
            
            if (_filterSorter == null)
                _filterSorter = new FilterSorter();
            // Orders filters by descending `Cost`, so the first filter holds the best possible
            // cost.
            filters.Sort(_filterSorter);
            int costPerfect = filters.First().Cost;
            List<BrirerixObjectLink> brirerixObjectLinks = new List<BrirerixObjectLink>();
            foreach (BrirerixObjectModel brirerixObject in LocationModule.Current.Objects)
            {
                foreach (BrirerixObjectFilterAbstract filter in filters)
                {
                    int cost = filter.GetCost(brirerixObject);
                    // A negative cost means this filter does not match this object.
                    if (cost < 0)
                        continue;
                    if (cost == costPerfect)
                        return brirerixObject;
                    brirerixObjectLinks.Add(new BrirerixObjectLink()
                    {
                        Cost = cost,
                        BrirerixObjectModel = brirerixObject
                    });
                }
            }
            // Returns null when no filter matched any object.
            if (brirerixObjectLinks.Count == 0)
                return null;
            if (_brirerixObjectLinkSorter == null)
                _brirerixObjectLinkSorter = new BrirerixObjectLinkSorter();
            // Sorts by descending cost. `List.Sort` is not stable, so among equal costs the winner
            // is not guaranteed to be the first one recorded.
            brirerixObjectLinks.Sort(_brirerixObjectLinkSorter);
            return brirerixObjectLinks.First().BrirerixObjectModel;
        }

        /// <summary>
        /// Orders by descending `Cost`; `BrirerixObjectLinkSorter` below uses the same rule for
        /// links.
        /// </summary>
        class FilterSorter : IComparer<BrirerixObjectFilterAbstract>
        {

            public int Compare(BrirerixObjectFilterAbstract x, BrirerixObjectFilterAbstract y)
            {
                if (x.Cost > y.Cost)
                    return -1;
                if (x.Cost < y.Cost)
                    return 1;
                return 0;
            }
        }

        class BrirerixObjectLinkSorter : IComparer<BrirerixObjectLink>
        {

            public int Compare(BrirerixObjectLink x, BrirerixObjectLink y)
            {
                if (x.Cost > y.Cost)
                    return -1;
                if (x.Cost < y.Cost)
                    return 1;
                return 0;
            }
        }
    }
}
