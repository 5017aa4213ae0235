namespace Brirerix.controller.recipes
{
    /// <summary>
    /// States of a recipe model: not started, started on its timer, and complete.
    /// </summary>
    public static class RecipeStates
    {
        public const int None = model.proxy.recipes.RecipeStates.Undefined;
        public const int Started = model.proxy.recipes.RecipeStates.Work;
        public const int Complete = model.proxy.recipes.RecipeStates.Complete;
    }
}
