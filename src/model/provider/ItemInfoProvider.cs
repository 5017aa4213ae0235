/*
 * Serves item descriptions keyed by item type and id. Most of them are read from an ItemsInfoStore
 * of dictionaries that is created on first access and filled through the add and register methods;
 * objects come from the injected object proxy and boxes from BoxProxy. getInfo dispatches on the
 * type constant and, when strong is true, turns a missing description into an ArgumentException.
 * Card and fight-card types get one cached ElementInfo wrapper per id and type. The provider also
 * sorts item lists by a ranked cost, picks a box animation from a list's drop items, builds
 * localization references for item types and gathers items by group.
 */
namespace Brirerix.model.provider
{
	using global::Glib.utils;
	using Brirerix.confs;
	using Brirerix.confs.craft;
	using Brirerix.confs.limits;
	using Brirerix.confs.ratings;
	using Brirerix.confs.utils;
	using Brirerix.gui.utils;
	using Brirerix.items;
	using Brirerix.model.box;
	using Brirerix.model.items;
	using Brirerix.model.proxy;
	using Brirerix.modules.rep;
	using Brirerix.modules.storage.model;
	using System;
	using System.Collections.Generic;
	using Mivotix.Di;

	public class ItemInfoProvider : IItemInfoProvider
	{
		public ItemInfoProvider()
		{
		}

		[Inject]
		public BrirerixObjectProxy BrirerixObjectsInfo;

		[Inject]
		public BoxProxy BoxProxy;

		[Inject]
		public AcademyProxy AcademyProxy;

		[Inject]
		public IRepInfoManager RepInfoManager;

		/// <summary>
		/// Backing field; the store is built on the first read of InfoStore, so every lookup and
		/// add on this provider shares one set of dictionaries.
		/// </summary>
		private ItemsInfoStore _infoStore;

		public ItemsInfoStore InfoStore
		{
			get
			{
				if (_infoStore == null)
				{
					_infoStore = new ItemsInfoStore();
				}
				return _infoStore;
			}
		}

		/// <summary>
		/// Caches one TextData per type key so repeated calls return the same object; entries are
		/// never removed.
		/// </summary>
		private Dictionary<string, model.proxy.localizeText.TextData> itemTypesText = new Dictionary<string, model.proxy.localizeText.TextData>();

		public model.proxy.localizeText.TextData GetItemTypeText(int itemType)
		{
			// For example, itemType 3 gives the key "ItemType.3", which is resolved from the "UI"
			// bundle.
			string id = "ItemType." + itemType;
			if (!itemTypesText.ContainsKey(id))
			{
				itemTypesText[id] = new model.proxy.localizeText.TextData() { BundleKey = "UI", TextLink = id };
			}
			return itemTypesText[id];
		}

		/// <summary>
		/// Built on the first Cards sort and then reused, so its per-uniqId cost cache carries over
		/// between sorts.
		/// </summary>
		private SorterCards _cardsSorter;

		public void Sort(List<ItemPoint> items, ItemSorters sorter)
		{
			// Null or empty lists are left as they are; any sorter value other than Cards also
			// leaves the list unchanged.
			if (items == null || items.Count == 0)
			{
				return;
			}

			switch (sorter)
			{
				case ItemSorters.Cards:
					if (_cardsSorter == null)
					{
						_cardsSorter = new SorterCards();
						_cardsSorter.AcademyProxy = AcademyProxy;
						_cardsSorter.RepInfoManager = RepInfoManager;
					}
					items.Sort(_cardsSorter);
					break;
			}
		}

		public AssetLink GetItemsAnimAsset(List<ItemPoint> items)
		{
			if (items == null || items.Count == 0)
			{
				return AssetLink.Null;
			}

			// The first DROP item whose drop info has a non-null BoxAnim wins and later drops are
			// ignored. Because getDropItemInfo falls back to the entry under -1, an unknown drop
			// id can still yield that entry's animation.
			foreach (var item in items)
			{
				if (item.type == ItemPoint.Types.DROP)
				{
					var info = getDropItemInfo(item.id);
					if (!info.BoxAnim.IsNull())
					{
						return info.BoxAnim;
					}
				}
			}

			return AssetLink.Null;
		}

		/// <summary>
		/// Sorts items by a cost computed once per uniqId and cached. Resource elements cost
		/// 1000000, other elements 100000, cards 10000 minus their UpgradeId, fight cards 1000,
		/// objects with a rep record 100 and without one 10, and any other type 0.
		/// </summary>
		private class SorterCards : IComparer<ItemPoint>
		{
			public IRepInfoManager RepInfoManager;
			public AcademyProxy AcademyProxy;

			private Dictionary<string, int> _itemsCost = new Dictionary<string, int>();

			private int getCost(ItemPoint a)
			{
				string uniqId = a.uniqId;
				if (!_itemsCost.ContainsKey(uniqId))
				{
					int cost = 0;
					if (a.type == ItemPoint.Types.ELEMENT)
					{
						cost = ResID.isRes(a) ? 1000000 : 100000;
					}
					else if (a.type == ItemPoint.Types.CARD)
					{
						// For example, UpgradeId 5 gives 9995, so cards with lower upgrade ids
						// sort ahead of cards with higher ones.
						var upgId = AcademyProxy.GetItemInfo(a.id, true).UpgradeId;
						cost = 10000 - (upgId);
					}
					else if (a.type == ItemPoint.Types.FIGHT_CARD)
					{
						cost = 1000;
					}
					else if (a.type == ItemPoint.Types.OBJECT)
					{
						var repInfo = RepInfoManager.get_item(a.id);
						cost = repInfo != null ? 100 : 10;
					}

					_itemsCost[uniqId] = cost;
				}

				return _itemsCost.Get(uniqId);
			}

			public int Compare(ItemPoint a, ItemPoint b)
			{
				var costA = getCost(a);
				var costB = getCost(b);
				// A higher cost returns -1, which List.Sort places first, so the order is
				// descending; List.Sort is unstable, so equal costs may swap.
				if (costA > costB)
				{
					return -1;
				}
				if (costA < costB)
				{
					return 1;
				}
				return 0;
			}
		}

		public BuyElementProxy BuyElementProxy
		{
			get;
			set;
		}

		/// <summary>
		/// Draws up to 100 random ids from 0 to 100 and makes a non-strong lookup for each. The
		/// first id that has a description becomes a new ItemPoint of the given count; if every
		/// attempt misses, the result is null.
		/// </summary>
		public ItemPoint GetRandomItem(int type, int count)
		{
			ItemInfo info = null;
			int i = 0;
			const int maxAttempts = 100;
			while (i++ < maxAttempts)
			{
				var rnd = (int)(UnityEngine.Random.value * 100);
				info = getInfo(type, rnd, false);
				if (info != null)
				{
					return new ItemPoint(type, rnd, count);
				}
			}

			return null;
		}

		/// <summary>
		/// ищем описание объекта
		/// </summary>
		public virtual ItemInfo getInfo(ItemPoint item, bool strong = true)
		{
			return item == null ? null : getInfo(item.type, item.id, strong);
		}

		public virtual ItemInfo getInfo(int type, int id, bool strong = true)
		{
			// Types not listed in the switch leave o null, which then follows the strong rule
			// below.
			ItemInfo o = null;

			switch (type)
			{
				case ItemPoint.Types.BOX:
					o = getBoxInfo(id);
					break;

				case ItemPoint.Types.ELEMENT:
					o = getElementInfo(id);
					break;

				case ItemPoint.Types.OBJECT:
					o = BrirerixObjectsInfo.GetObjectInfo(id);
					break;

				case ItemPoint.Types.DROP:
					o = getDropItemInfo(id);
					break;

				case ItemPoint.Types.BOOSTER:
					o = getBoosterInfo(id);
					break;

				case ItemPoint.Types.CARD:
					// Cards get their own ElementInfo, and only for an id that the looked-up
					// element or object describes.
					o = _getCardInfo(id, type, getElementInfo(id));
					break;

				case ItemPoint.Types.FIGHT_CARD:
					o = _getCardInfo(id, type, BrirerixObjectsInfo.GetObjectInfo(id));
					break;
			}

			// With strong set, a missing description throws; without it, the caller gets null.
			if (o == null && strong)
			{
				throw new ArgumentException("itemInfo is null!!! type=" + type + " id=" + id);
			}

			return o;
		}

		/// <summary>
		/// Creates one ElementInfo per id and type pair on first request and returns that same
		/// cached instance afterwards; null when target_info is null.
		/// </summary>
		private ElementInfo _getCardInfo(int id, int type, ItemInfo target_info)
		{
			if (target_info == null)
			{
				return null;
			}
			// The key combines id and type, so one id used as both CARD and FIGHT_CARD gets two
			// separate wrappers; target_info is checked only for presence and is not copied.
			var uniq_key = ItemUtils.buildUniqId(id, type);
			if (!InfoStore.cardsInfo.ContainsKey(uniq_key))
			{
				var info = new ElementInfo { Id = id, Type = type };
				InfoStore.cardsInfo[uniq_key] = info;
			}
			var wrap_info = InfoStore.cardsInfo[uniq_key];
			return wrap_info;
		}

		public virtual void addDropItemInfo(DropItemInfo info)
		{
			// Keyed by info.Id; a later add with the same id replaces the earlier entry.
			InfoStore.drop_item[info.Id] = info;
		}

		public virtual DropItemInfo getDropItemInfo(int id)
		{
			var info = InfoStore.drop_item.Get(id);
			// When the id gives no entry, the entry stored under -1 serves as the default; the
			// result is null if neither exists.
			return info ?? InfoStore.drop_item.Get(-1);
		}

		public virtual ElementInfo getElementInfo(int id)
		{
			return InfoStore.elements.Get(id);
		}

		public virtual ElementInfo getElementInfo(ItemPoint item)
		{
			return getElementInfo(item.id);
		}

		public virtual void addElementInfo(ElementInfo info)
		{
			InfoStore.elements[info.Id] = info;
		}

		public virtual BoxItemInfo getBoxInfo(int id)
		{
			return BoxProxy.GetBoxItemInfo(id, false);
		}

		public virtual BoosterInfo getBoosterInfo(int id)
		{
			return InfoStore.boosters.Get(id);
		}

		public virtual void addBoosterInfo(BoosterInfo info)
		{
			InfoStore.boosters[info.Id] = info;
		}

		public virtual CraftGroupInfo getCraftInfo(int id)
		{
			return InfoStore.crafts.Get(id);
		}

		public virtual SkipInfo getSkipInfo(int id)
		{
			return InfoStore.skipInfos.Get(id);
		}

		public virtual ResLimitInfo getResLimitInfo(int id)
		{
			return InfoStore.resLimits.Get(id);
		}

		public virtual _PickoutInfo getPickout(string key)
		{
			return InfoStore.pickouts.Get(key);
		}

		public virtual LimitModel getLimitModel(int id)
		{
			// Negative ids return null without touching the store.
			return id < 0 ? null : InfoStore.limits.Get(id);
		}

		public virtual RatingsInfo getRating(string key)
		{
			return InfoStore.ratings.Get(key);
		}

		public virtual GroupInfo getGroup(int groupId)
		{
			return InfoStore.groups.Get(groupId);
		}

		/// <summary>
		/// For each group id on the info, the group is created through the factory and stored the
		/// first time it is seen, and then the info is registered with it; a null info is ignored.
		/// </summary>
		public virtual void registerGroups(ItemInfo info)
		{
			if (info == null)
			{
				return;
			}

			foreach (var groupId in info.Groups)
			{
				var group = getGroup(groupId);
				if (group == null)
				{
					group = GroupInfo.factoryMethod(groupId);
					InfoStore.groups[groupId] = group;
				}
				group.register(info);
			}
		}

		public virtual List<ItemInfo> getItemsByGroup(int groupId)
		{
			var group = getGroup(groupId);
			// An unknown group yields a new empty list, not null.
			return group != null ? group.toList() : new List<ItemInfo>();
		}

		public virtual List<ItemInfo> getItemsByGroups(List<int> groupIds)
		{
			// Unlike the single-group lookup, a null or empty id list throws. Results are
			// concatenated in input order, so an item that belongs to several listed groups
			// appears once per group.
			if (groupIds == null || groupIds.Count == 0)
			{
				throw new ArgumentException("groupIds == null || groupIds.length == 0");
			}

			List<ItemInfo> items = new List<ItemInfo>();
			foreach (var groupId in groupIds)
			{
				items.AddRange(getItemsByGroup(groupId));
			}

			return items;
		}

		public void Add(ItemAccessInfo mdl)
		{
			// Keyed by mdl.Target; a later entry for the same target replaces the earlier one.
			InfoStore.item_access[mdl.Target] = mdl;
		}

		public ItemAccessInfo GetItemAccess(string key)
		{
			return InfoStore.item_access.Get(key);
		}
	}

	/// <summary>
	/// Holds one public dictionary per kind of description; ItemInfoProvider reads and writes them
	/// directly through InfoStore.
	/// </summary>
	public class ItemsInfoStore
	{
		public Dictionary<string, ItemAccessInfo> item_access = new Dictionary<string, ItemAccessInfo>();
		public Dictionary<int, DropItemInfo> drop_item = new Dictionary<int, DropItemInfo>();
		public Dictionary<int, ElementInfo> elements = new Dictionary<int, ElementInfo>();
		public Dictionary<int, BoosterInfo> boosters = new Dictionary<int, BoosterInfo>();

		public Dictionary<int, CraftGroupInfo> crafts = new Dictionary<int, CraftGroupInfo>();

		public Dictionary<int, SkipInfo> skipInfos = new Dictionary<int, SkipInfo>();
		public Dictionary<int, ResLimitInfo> resLimits = new Dictionary<int, ResLimitInfo>();

		public Dictionary<string, _PickoutInfo> pickouts = new Dictionary<string, _PickoutInfo>();

		public Dictionary<int, LimitModel> limits = new Dictionary<int, LimitModel>();

		public Dictionary<string, RatingsInfo> ratings = new Dictionary<string, RatingsInfo>();

		public Dictionary<int, GroupInfo> groups = new Dictionary<int, GroupInfo>();

		/// <summary>
		/// Keyed by the string that ItemUtils.buildUniqId makes from id and type, and filled only
		/// by _getCardInfo.
		/// </summary>
		public Dictionary<string, ElementInfo> cardsInfo= new Dictionary<string, ElementInfo>();
	}
}
