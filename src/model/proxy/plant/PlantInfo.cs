/*
 * Plant module config. RecipeId falls back to -1 when there is no recipe, but Time and SkipId read
 * Recipe directly and throw when it is null.
 */
using Brirerix.confs;
using Brirerix.model.proxy.recipes;
using Brirerix.model.proxy.shop;
using Brirerix.items;
using Brirerix.gui.utils;


namespace Brirerix.model.proxy.plant
{
	public class PlantInfo : MainModuleInfo
	{
		public int ReplaceCount;
		
		public RecipeInfo Recipe;

		public string PlantType;

		public int RecipeId => Recipe?.Id ?? -1;
		public int Time => Recipe.Time;
		public int SkipId => Recipe.SkipId;

		public int ReplaceObjectId = -1;
		public int FinalObjectId = -1;

	}
}
