/*
 * Declares lookup and registration of item configuration. Item info comes by ItemPoint or by type
 * and id. Box, element, drop item, booster, craft, skip, resource limit, limit, group and rating
 * info come by id or key. It also lists items by groups, stores access info, gives item type text,
 * sorts item lists, resolves an animation asset for items and makes random items.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.confs.craft;
using Brirerix.confs.limits;
using Brirerix.confs.ratings;
using Brirerix.items;
using Brirerix.model.box;
using Brirerix.model.items;
using Brirerix.confs.utils;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;

namespace Brirerix.model.provider
{
    public interface IItemInfoProvider
    {
        ItemsInfoStore InfoStore { get; }

        BuyElementProxy BuyElementProxy { get; set; }

        /// <summary>
        /// strong defaults to true on both getInfo overloads.
        /// </summary>
        ItemInfo getInfo(ItemPoint item, bool strong=true);
        ItemInfo getInfo(int type, int id, bool strong=true);

        BoxItemInfo getBoxInfo(int id);

        ElementInfo getElementInfo(int id);
        
        ElementInfo getElementInfo(ItemPoint item);

        void addElementInfo(ElementInfo info);

        void addDropItemInfo(DropItemInfo info);
        DropItemInfo getDropItemInfo(int id);

        BoosterInfo getBoosterInfo(int id);
        void addBoosterInfo(BoosterInfo info);

        CraftGroupInfo getCraftInfo(int id);

        SkipInfo getSkipInfo(int id);

        ResLimitInfo getResLimitInfo(int id);

        LimitModel getLimitModel(int id);

        RatingsInfo getRating(string key);

        GroupInfo getGroup(int groupId);

        void registerGroups(ItemInfo info);

        List<ItemInfo> getItemsByGroup(int groupId);
        
        List<ItemInfo> getItemsByGroups(List<int> groupIds);

        void Add(ItemAccessInfo mdl);

        ItemAccessInfo GetItemAccess(string key);

        TextData GetItemTypeText(int itemType);

        /// <summary>
        /// Sort returns nothing, so it acts on the list it is given.
        /// </summary>
        void Sort(List<ItemPoint> items, ItemSorters sorter);

        AssetLink GetItemsAnimAsset(List<ItemPoint> items);

        ItemPoint GetRandomItem(int type, int count);
    }
}
