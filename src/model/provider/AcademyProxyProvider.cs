/*
 * Answers academy questions by combining AcademyProxy data with resource counts from ResourceProxy
 * and access checks from ItemAccessProvider. Box opening and card upgrades are checked against
 * held counts. GetItems filters the proxy's items by one of three filter codes, stamps each kept
 * item with its order bonus count and then sorts the result. The stars sorter reads that stamped
 * count, so the stamping has to happen before the sort.
 */
namespace Brirerix.model.provider
{
    using global::Brirerix.confs;
    using global::Brirerix.model.academy;
    using global::Brirerix.model.proxy;
    using global::Brirerix.userData;
    using System;
    using System.Collections.Generic;
    using Mivotix.Di;

    public class AcademyProxyProvider
    {
        public const int FILTER_ALL = 0;
        public const int FILTER_STARS = 1;
        public const int FILTER_UPGRADES = 2;

        [Inject]
        public AcademyProxy AcademyProxy;
        [Inject]
        public ResourceProxy ResourceProxy;
        [Inject]
        public ItemAccessProvider ItemAccessProvider;
        private SorterBase _sorterBase;
        private SorterStars _sorterStars;

        /// <summary>
        /// The star price is looked up for the current BoxOpenCount, and useRealModel picks
        /// RealStore over ViewStore. For example, 10 stars needed with 10 held gives true. An
        /// inactive academy gives false before any price lookup.
        /// </summary>
        public bool CanOpenBox(bool useRealModel = true)
        {
            if (!AcademyProxy.IsActive)
                return false;
            var costStars = AcademyProxy.GetNeedStars(AcademyProxy.BoxOpenCount);
            var currentStars = useRealModel ? ResourceProxy.RealStore.GetCount(AcademyProxy.Star) : ResourceProxy.ViewStore.GetCount(AcademyProxy.Star);
            return costStars <= currentStars;
        }

        public bool IsAvailable(int itemId)
        {
            return ItemAccessProvider.IsAccess(itemId, 0, "base");
        }

        public bool CanUpgradeSomething()
        {
            foreach (var info in AcademyProxy.ItemsInfos.Values)
            {
                if (IsAvailable(info.Id) && CanUpgradeByCards(info.Id))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// No card price means no card upgrade. Otherwise the held count of the price item must
        /// reach its count, so 4 held against a price of 5 gives false.
        /// </summary>
        public bool CanUpgradeByCards(int itemId)
        {
            var cardPrice = AcademyProxy.GetCardUpgradePrice(itemId);
            if (cardPrice == null)
                return false;
            var cardCount = ResourceProxy.RealStore.GetCount(cardPrice);
            return cardCount >= cardPrice.count;
        }

        /// <summary>
        /// An upgrade is free when there is no resource price or when its count is zero.
        /// </summary>
        public bool IsFreeUpgrade(int itemId)
        {
            var resPrice = AcademyProxy.GetResUpgradePrice(itemId);
            return resPrice == null || resPrice.count == 0;
        }
        
        public List<AcademyItemInfo> GetItems(int filterType)
        {
            var result = new List<AcademyItemInfo>();
            foreach (var value in AcademyProxy.ItemsInfos.Values)
            {
                if (filterItemInfo(value, filterType))
                {
                    result.Add(value);
                    // Only kept items get their CachedBonusCount refreshed; items that fail the
                    // filter keep whatever value they already had.
                    value.CachedBonusCount = AcademyProxy.GetBonusCount(value.Id, 1, "order");
                }
            }
            // Both sorters are created on first use and reused on later calls.
            if (filterType == FILTER_STARS)
            {
                if (_sorterStars == null)
                    _sorterStars = new SorterStars();
                result.Sort(_sorterStars);
            }
            else
            {
                if (_sorterBase == null)
                    _sorterBase = new SorterBase();
                result.Sort(_sorterBase);
            }
            return result;
        }
        
        /// <summary>
        /// An unknown filter code matches nothing, which gives an empty list.
        /// </summary>
        private bool filterItemInfo(AcademyItemInfo value, int filterType)
        {
            switch (filterType)
            {
                case FILTER_ALL:
                    return true;
                case FILTER_STARS:
                    // Uses the same access check as IsAvailable and also requires a positive order
                    // bonus.
                    return ItemAccessProvider.IsAccess(value.Id, 0, "base") && AcademyProxy.GetBonusCount(value.Id, 1, "order") > 0;
                case FILTER_UPGRADES:
                    return CanUpgradeByCards(value.Id);
            }
            return false;
        }

        /// <summary>
        /// Orders by CachedStartLevel, then by UpgradeId, both ascending, then by the Id
        /// difference.
        /// </summary>
        private class SorterBase : IComparer<AcademyItemInfo>
        {
            public virtual int Compare(AcademyItemInfo a, AcademyItemInfo b)
            {
                if (a.CachedStartLevel < b.CachedStartLevel)
                    return -1;
                if (a.CachedStartLevel > b.CachedStartLevel)
                    return 1;

                if (a.UpgradeId < b.UpgradeId)
                    return -1;
                if (a.UpgradeId > b.UpgradeId)
                    return 1;

                return a.Id - b.Id;
            }
        }

        /// <summary>
        /// Puts a larger CachedBonusCount first, so bonus 3 sorts before bonus 1. Ties fall back to
        /// the base order.
        /// </summary>
        private class SorterStars : SorterBase
        {
            public override int Compare(AcademyItemInfo a, AcademyItemInfo b)
            {
                if (a.CachedBonusCount > b.CachedBonusCount)
                    return -1;
                if (a.CachedBonusCount < b.CachedBonusCount)
                    return 1;
                return base.Compare(a, b);
            }
        }
    }
}
