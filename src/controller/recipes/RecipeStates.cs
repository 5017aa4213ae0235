namespace Brirerix.controller.recipes
{
    /// <summary>
    /// States of a recipe model: not started, started on its timer, and complete.
    /// </summary>
    public static class RecipeStates
    {
        public const int None = 0;
        public const int Started = 1;
        public const int Complete = 2;
    }
}
