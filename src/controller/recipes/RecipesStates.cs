/*
 * Upper-case aliases of RecipeStates: ACTIVE is Started, DONE is Complete.
 */
namespace Brirerix.controller.recipes
{
    public static class RecipesStates
    {
        public const int ACTIVE = RecipeStates.Started;
        public const int DONE = RecipeStates.Complete;
    }
}
