/*
 * Declares field lookups: a plant id from a field and good id, the field's recipe list, and a
 * check of one recipe id against a field.
 */
using System.Collections.Generic;
using Brirerix.model.proxy.recipes;

namespace Brirerix.model.proxy.plant
{
	public interface IPlantInfoProxy
	{
		int GetPlantId(FieldInfo fieldInfo, int goodId);

		List<RecipeInfo> GetFieldRecipes(FieldInfo fieldInfo);
		bool CheckFieldHasRecipe(FieldInfo fieldInfo, int recipeId);
	}
}
