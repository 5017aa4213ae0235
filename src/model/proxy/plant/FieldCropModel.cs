/*
 * Pairs a crop's shop good, object and recipe config with an IsAvailable flag that callers
 * refresh.
 */
using Brirerix.gui;
using Brirerix.confs;
using Brirerix.model.proxy.shop;
using Brirerix.model.proxy.recipes;

namespace Brirerix.model.proxy.plant
{
	public class FieldCropModel
	{
		public readonly GoodInfo GoodInfo;
		public readonly ObjectInfo ObjectInfo;
		public readonly RecipeInfo RecipeInfo;
		public bool IsAvailable;

		public FieldCropModel(GoodInfo goodInfo, ObjectInfo objectInfo, RecipeInfo recipeInfo)
		{
			GoodInfo = goodInfo;
			ObjectInfo = objectInfo;
			RecipeInfo = recipeInfo;
		}
	}
}
