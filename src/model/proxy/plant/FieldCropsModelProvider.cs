/*
 * Builds, caches and refreshes the crop models a field offers. On the first request for a field's
 * ObjectId, it sorts the field's goods and keeps those whose first target is a STRUCT object with
 * a PlantInfo main module and a known recipe. Later requests reuse the cached list and only
 * refresh each model's IsAvailable.
 */
using System;
using System.Collections.Generic;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.confs;
using Brirerix.items;
using Mivotix.Di;

namespace Brirerix.model.proxy.plant
{
	public class FieldCropsModelProvider : IFieldCropsModelProvider
	{
		[Inject]
		public ShopProxy ShopProxy;

		[Inject]
		public ShopProxyProvider ShopProxyProvider;

		[Inject]
		public BrirerixObjectProxy BrirerixObjectProxy;

		[Inject]
		public RecipesProxy RecipesProxy;

		private GoodsSorter _goodsSorter;

		/// <summary>
		/// Keyed by FieldInfo.ObjectId and never cleared, so a field's goods are read only once.
		/// </summary>
		private Dictionary<int, List<FieldCropModel>> _cache;

		public List<FieldCropModel> GetCropModels(FieldInfo fieldInfo)
		{
			if (_goodsSorter == null) _goodsSorter = new GoodsSorter(ShopProxyProvider);
			if (_cache == null) _cache = new Dictionary<int, List<FieldCropModel>>();

			if (_cache.ContainsKey(fieldInfo.ObjectId))
			{
				foreach (var cropModel in _cache[fieldInfo.ObjectId])
				{
					cropModel.IsAvailable = ShopProxyProvider.AvailableToBuy(cropModel.GoodInfo.id);
				}
				// Returns the same list instance each time, so every caller shares it and sees the
				// IsAvailable updates.
				return _cache[fieldInfo.ObjectId];
			}

			var result = new List<FieldCropModel>();
			// Sorts the field's own ShopGoodsIds array in place, so the FieldInfo keeps this order
			// afterwards.
			Array.Sort(fieldInfo.ShopGoodsIds, _goodsSorter);
			for (int i = 0, len = fieldInfo.ShopGoodsIds.Length; i < len; i++)
			{
				var goodsId = fieldInfo.ShopGoodsIds[i];
				var goodInfo = ShopProxy.GetGood(goodsId, false);
				var item = goodInfo == null ? null : goodInfo.GetFirstTarget();
				if (item == null || item.type != ItemTypes.STRUCT) continue;

				var objectInfo = BrirerixObjectProxy.GetObjectInfo(item.id);
				if (objectInfo == null) continue;

				var p = objectInfo.MainModuleInfo as PlantInfo;
				if (p == null) continue;

				var recipeInfo = RecipesProxy.GetRecipeInfo(p.RecipeId);
				if (recipeInfo == null) continue;

				var cropModel = new FieldCropModel(goodInfo, objectInfo, recipeInfo);
				cropModel.IsAvailable = ShopProxyProvider.AvailableToBuy(goodInfo.id);
				result.Add(cropModel);
			}
			
			_cache.Add(fieldInfo.ObjectId, result);
			return _cache[fieldInfo.ObjectId];
		}
		
		/// <summary>
		/// Adapts ShopProxyProvider.GoodIdSortFunc to IComparer&lt;int&gt; so Array.Sort can use
		/// it.
		/// </summary>
		private class GoodsSorter : IComparer<int>
		{
			private readonly ShopProxyProvider _shopProxyProvider;
			
			public GoodsSorter(ShopProxyProvider shopProxyProvider)
			{
				_shopProxyProvider = shopProxyProvider;
			}
		
			public int Compare(int x, int y)
			{
				return _shopProxyProvider.GoodIdSortFunc(x, y);
			}
		}
		
	}
}
