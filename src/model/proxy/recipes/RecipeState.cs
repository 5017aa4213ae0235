namespace Brirerix.model.proxy.recipes
{
	/// <summary>
	/// RecipeModel.State values as RecipesProvider reads them: READY has not started, INPROGGRESS runs.
	/// </summary>
	public static class RecipeState
	{
		public const int READY = RecipeStates.Undefined;
		public const int INPROGGRESS = RecipeStates.Work;
	}
}
