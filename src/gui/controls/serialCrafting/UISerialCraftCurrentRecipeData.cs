/*
 * Recipe in progress and its start time; RecipeId -1 means none.
 */
namespace Brirerix.gui.controls.serialCrafting
{
	public class UISerialCraftCurrentRecipeData
	{
		public int RecipeId = -1;
		public int Timestamp;
	}

}
