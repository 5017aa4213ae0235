using System.Collections.Generic;
using Brirerix.model.proxy.recipes;
using Brirerix.objects;

namespace Brirerix.model.proxy
{
	/// <summary>
	/// Recipe definitions with their indexes by output element and element group, the recipe
	/// instances by uid and by timer uid, and the objects waiting for a recipe to complete.
	/// </summary>
	public class RecipesProxy
	{
		public Dictionary<int, RecipeInfo> RecipeInfos = new Dictionary<int, RecipeInfo>();
		public Dictionary<int, int> ElementToRecipeMap = new Dictionary<int, int>();
		public Dictionary<int, List<int>> ElementGroupToRecipesMap = new Dictionary<int, List<int>>();
		public Dictionary<int, RecipeModel> RecipeModels = new Dictionary<int, RecipeModel>();
		public Dictionary<int, RecipeModel> RecipeModelsByTimer = new Dictionary<int, RecipeModel>();

		private Dictionary<int, BrirerixObjectModel> _waiting = new Dictionary<int, BrirerixObjectModel>();

		public RecipeInfo GetRecipeInfo(int recipeId)
		{
			RecipeInfo info;
			return RecipeInfos.TryGetValue(recipeId, out info) ? info : null;
		}

		/// <summary>
		/// The recipe that makes the element, the first one in the config when several do.
		/// </summary>
		public RecipeInfo GetRecipeInfoByTargetId(int elementId)
		{
			int recipeId;
			return ElementToRecipeMap.TryGetValue(elementId, out recipeId) ? GetRecipeInfo(recipeId) : null;
		}

		public RecipeModel GetRecipeModel(int recipeUid)
		{
			RecipeModel model;
			return RecipeModels.TryGetValue(recipeUid, out model) ? model : null;
		}

		public bool ContainsRecipeModel(int recipeUid)
		{
			return RecipeModels.ContainsKey(recipeUid);
		}

		/// <summary>
		/// The recipes making any of the elements; elements no recipe makes are skipped.
		/// </summary>
		public List<int> ElementsToRecipes(List<int> elements)
		{
			List<int> result = new List<int>();
			if (elements == null) return result;
			foreach (int elementId in elements)
			{
				int recipeId;
				if (ElementToRecipeMap.TryGetValue(elementId, out recipeId) && !result.Contains(recipeId)) result.Add(recipeId);
			}
			return result;
		}

		/// <summary>
		/// The recipes whose output is in any of the groups, each once.
		/// </summary>
		public List<int> ElementGroupsToRecipes(List<int> groups)
		{
			List<int> result = new List<int>();
			if (groups == null) return result;
			foreach (int groupId in groups)
			{
				List<int> recipes;
				if (!ElementGroupToRecipesMap.TryGetValue(groupId, out recipes)) continue;
				foreach (int recipeId in recipes)
					if (!result.Contains(recipeId)) result.Add(recipeId);
			}
			return result;
		}

		public void AddWaiting(BrirerixObjectModel model, RecipeModel recipe)
		{
			_waiting[recipe.Uid] = model;
		}

		public bool ContainsWaiting(int recipeUid)
		{
			return _waiting.ContainsKey(recipeUid);
		}

		public bool ContainsWaiting(BrirerixObjectModel model)
		{
			return model != null && _waiting.ContainsValue(model);
		}

		public BrirerixObjectModel GetWaitObject(int recipeUid)
		{
			BrirerixObjectModel model;
			return _waiting.TryGetValue(recipeUid, out model) ? model : null;
		}

		public void RemoveWaiting(int recipeUid)
		{
			_waiting.Remove(recipeUid);
		}

		public void RemoveWaiting(BrirerixObjectModel model)
		{
			List<int> keys = new List<int>();
			foreach (KeyValuePair<int, BrirerixObjectModel> pair in _waiting)
				if (pair.Value == model) keys.Add(pair.Key);
			foreach (int key in keys) _waiting.Remove(key);
		}
	}
}
