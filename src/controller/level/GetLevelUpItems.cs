/*
 * Builds the list of items a level unlocks for display, and also hosts LevelsCommands, which
 * resolves and runs the level commands. getItemsData gathers the level's awards, new and unlimited
 * shop goods, recipes whose accept level matches, and the level's new items. It tags each with a
 * view type and priority, then sorts by priority, highest first. A shared map of uniqId keys
 * records each added item so that recipe outputs already gathered are skipped.
 */
using System;
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.confs.craft;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.level {
	[Singleton]
	public class GetLevelUpItems {

		[Inject]
		public LevelsProxy proxy;

		[Inject]
		public ShopProxyProvider shopProxyProvider;

		[Inject]
		public IItemInfoProvider ItemInfoProvider;

		[Inject]
		public RecipesProxy RecipesProxy;

		public GetLevelUpItems() {
		}

		public List<LevelItemPoint> execute(int level) {
			return getItemsData(level);
		}
		
		public List<LevelItemPoint> getItemsData( int level ) {
			var info = proxy.GetLevelInfo( level );
			List<LevelItemPoint> data = new List<LevelItemPoint>();
			
			var itemMap = new Dictionary<string, bool>();
			
			// Order matters here. The recipe pass reads the map, so only the three earlier lists
			// can exclude a recipe output; newItems comes after and is never checked against it.
			getLevelItemPoints(data, info.awards, LevelItemTypes.Bonus, itemMap);
			getLevelItemPoints(data, shopProxyProvider.GetNewGoodsByLevel(level), LevelItemTypes.ShopNew, itemMap);
			getLevelItemPoints(data, shopProxyProvider.GetUnlimitedGoodsByLevel(level), LevelItemTypes.ShopLimit, itemMap);
			getLevelItemPoints(data, getRecipesFromLevel(level, itemMap), LevelItemTypes.Recipe, itemMap);
			getLevelItemPoints(data, info.newItems, LevelItemTypes.FromLevel, itemMap);
				
			// sort by priority, highest first
			data.Sort(_sort);
			return data;
		}

		/// <summary>
		/// A null list adds nothing. Priorities step by powers of ten, so FromLevel sorts first and
		/// Bonus last. Types not listed, such as Empty, get 0.
		/// </summary>
		void getLevelItemPoints(List<LevelItemPoint> target, List<ItemPoint> items, LevelItemTypes itemType, Dictionary<string, bool> map ) {
			if (items == null) return;
			int priority = 0;
			switch (itemType) {
				case LevelItemTypes.FromLevel:
					priority = 100000;
					break;
				case LevelItemTypes.ShopNew:
					priority = 10000;
					break;
				case LevelItemTypes.RecipeBonus:
					priority = 1000;
					break;
				case LevelItemTypes.Recipe:
					priority = 100;
					break;
				case LevelItemTypes.ShopLimit:
					priority = 10;
					break;
				case LevelItemTypes.Bonus:
					priority = 1;
					break;
			}
			
			foreach (var item in items) {
				LevelItemPoint resultItem = new LevelItemPoint {
					Proirity = priority,
					type     = item.type,
					id       = item.id,
					count    = item.count,
					ViewType = itemType,
				};

				target.Add(resultItem);
				// Duplicates within one list are all added; the map only records their keys.
				map[resultItem.uniqId] = true;
			}
		}

		List<ItemPoint> getRecipesFromLevel(Int32 level, Dictionary<string, bool> map) {
			var result = new List<ItemPoint>();
			
			foreach (var group in ItemInfoProvider.InfoStore.crafts.Values)
			{
				if (@group.Items != null)
				{
					for (int j = 0; j < @group.Items.Count; j++)
					{
						CraftItemInfo ii = group.Items[j];
						if (ii.AcceptLevel == level) {
							// Two crafts at this level with the same output both pass the check,
							// since the map is filled only after this list is returned.
							ItemPoint iPoint = RecipesProxy.GetRecipeInfo(ii.RecipeId).OutputItem;
							if ( !map.ContainsKey( iPoint.uniqId ) ) {
								result.Add(iPoint.cloneItem());
							}
						}
					}
				}
			}
			
			return result;
		}


		/// <summary>
		/// Descending comparer: priorities 100 and 10 return -1, which places 100 first. List.Sort
		/// is not stable, so items with equal priority keep no guaranteed order.
		/// </summary>
		int _sort( LevelItemPoint a, LevelItemPoint b ) {
			int sa = a.Proirity;
			int sb = b.Proirity;

			if ( sa > sb ) {
				return -1;
			}
			else if ( sa < sb ) {
				return 1;
			}

			return 0;
		}
		
		public enum LevelItemTypes {
			Empty = 0,
			Bonus = 1,
			Recipe = 2,
			RecipeBonus = 3,
			ShopNew = 4,
			ShopLimit = 5,
			FromLevel = 6,
		}
		
		public class LevelItemPoint : ItemPoint {
			public int Proirity;
			public LevelItemTypes ViewType;
		}
	}


	/// <summary>
	/// Resolves a level command from the injector on each call. CmdCheckLevelUp, CmdCheckXP and
	/// GetLevelUpItems are marked Singleton.
	/// </summary>
	public class LevelsCommands {

		[Inject]
		public IInjector injector;

		[Inject]
		public UIDataUtils UIDataUtils;

		[Inject]
		public IUIRootManager UiRootManager;
		
		public LevelsCommands() {

		}

		public void CheckWaitingLevel() {
			injector.GetInstance<CmdCheckLevelUp>().execute();
		}

		public void CheckXp() {
			injector.GetInstance<CmdCheckXP>().execute();
		}
		
		public void AcceptLevel(Int32 level) {
			injector.GetInstance<CmdAcceptLevelUp>().Init(level).execute();
		}

		public List<GetLevelUpItems.LevelItemPoint> GetLevelUpItems(Int32 level) {
			return injector.GetInstance<GetLevelUpItems>().execute(level);
		}

		public void ShowMaxLevelWindow()
		{
			UiRootManager.Open(UIDataUtils.MaxLevelWindowData());
		}
	}
}
