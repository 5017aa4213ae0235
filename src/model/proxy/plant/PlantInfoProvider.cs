/*
 * Answers plant questions about a field's shop goods. Each field method walks ShopGoodsIds, takes
 * each good's first target, and for STRUCT items finds the object whose main module is a PlantInfo
 * with a recipe. GetPlantId instead checks a single good and returns its struct item id.
 */
using System;
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.model.proxy.recipes;
using Brirerix.model.proxy.shop;
using Brirerix.items;
using Mivotix.Di;

namespace Brirerix.model.proxy.plant
{
    public class PlantInfoProvider : IPlantInfoProxy
    {
        [Inject]
        public ShopProxy shopProxy;

		
		[Inject]
		public BrirerixObjectProxy BrirerixObjectProxy;

		/// <summary>
		/// Throws when fieldInfo is null, when the field does not list the good, or when the good's
		/// first target is not a STRUCT.
		/// </summary>
		public int GetPlantId(FieldInfo fieldInfo, int goodId)
		{
			if (fieldInfo == null) throw new Exception("fieldInfo==null");
			if (!fieldInfo.HasGood(goodId)) throw new Exception("!fieldInfo.HasGood(" + goodId + ")");
			var good = shopProxy.GetGood(goodId);
			var item = good.GetFirstTarget();
			if (item.type != ItemTypes.STRUCT) throw new Exception("item.type!=ItemTypes.STRUCT item.id=" + item.id + " item.type=" + item.type + " goodId="+goodId);
			return item.id;
		}

		public List<RecipeInfo> GetFieldRecipes(FieldInfo fieldInfo) {
			var result = new List<RecipeInfo>();
			
			for (int i = 0, len = fieldInfo.ShopGoodsIds.Length; i < len; i++)
			{
				var goodsEntry = fieldInfo.ShopGoodsIds[i];
				// A null good entry is skipped through the null-conditional. Recipes come from
				// PlantInfo.Recipe, so a recipe reached through two goods is added twice.
				var goodInfo = shopProxy.goods[goodsEntry];
				var item = goodInfo?.GetFirstTarget();
				if (item == null || item.type != ItemTypes.STRUCT) continue;
				
				var objectInfo = BrirerixObjectProxy.GetObjectInfo(item.id);
				if (!(objectInfo?.MainModuleInfo is PlantInfo plantInfo) || plantInfo.Recipe == null) continue;
				
				result.Add(plantInfo.Recipe);
			}

			return result;
		}

		public bool CheckFieldHasRecipe(FieldInfo fieldInfo, int recipeId) {
			for (int i = 0, len = fieldInfo.ShopGoodsIds.Length; i < len; i++)
			{
				var goodsEntry = fieldInfo.ShopGoodsIds[i];
				var goodInfo = shopProxy.goods[goodsEntry];
				var item = goodInfo?.GetFirstTarget();
				if (item == null || item.type != ItemTypes.STRUCT) continue;
				
				var objectInfo = BrirerixObjectProxy.GetObjectInfo(item.id);
				if (!(objectInfo?.MainModuleInfo is PlantInfo plantInfo) || plantInfo.Recipe == null) continue;
				
				// Stops at the first plant whose recipe id matches.
				if (plantInfo.Recipe.Id == recipeId) return true;
			}

			return false;
		}
		
	}
}
